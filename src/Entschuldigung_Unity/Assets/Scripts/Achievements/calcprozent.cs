using UnityEngine;

using UnityEngine.UI;

public class calcprozent : MonoBehaviour {
    public Image x;
    public Text y;

   

    public float localprocent = 0;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Expects 0 to 100. For example, 62.4 shows "62 %" and sets fillAmount 0.624.
    /// </summary>
    public void _refresh(float procent)
    {
        localprocent = procent;
        y.text = Mathf.RoundToInt(procent).ToString() + " %"; // Text im UI muss man zunächst "Mathf.RoundTo..etc" setzen, weil man ein hässliches Ergebnis nach dem Komma sonst hat.
        x.fillAmount = procent / 100f;
    }
 

   
}
