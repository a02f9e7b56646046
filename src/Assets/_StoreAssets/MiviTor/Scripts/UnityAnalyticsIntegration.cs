using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;

/// <summary>
/// Start is empty, so adding this component changes nothing at runtime.
/// </summary>
public class UnityAnalyticsIntegration : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
}
