/*
 * Exposes one serialized GUIStyle field and has no behaviour of its own.
 */
using UnityEngine;

public class SingleGUIStyle : MonoBehaviour
{
public GUIStyle style;
}
