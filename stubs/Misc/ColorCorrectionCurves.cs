// Stand-in for Unity Standard Assets' ColorCorrectionCurves image effect (global class): a component the game
// only switches on and off through the inherited `enabled`; nothing is rendered.
using UnityEngine;

public class ColorCorrectionCurves : MonoBehaviour
{
}
