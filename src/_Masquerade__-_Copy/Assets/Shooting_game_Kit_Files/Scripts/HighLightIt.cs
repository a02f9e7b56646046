using UnityEngine;
using UnityEngine.UI;

public class HighLightIt : MonoBehaviour {

    float timerF;
    bool StartBool;
    float endtimeF = 0.75f;

    /// <summary>
    /// Calling this again restarts the 0.75 s timer, so repeated highlights extend the green tint.
    /// </summary>
    public void HighLigtIt()
    {
        //hightlight
        GetComponent<Image>().color = new Color(0f, 1f, 44f / 255f, 60f / 255f);

        //start localer timer
        timerF = 0;
        StartBool = true;
    }
     
    // Update is called once per frame
    void Update () 
    {
        //local timer für HighLight
        if(StartBool == true)
        {
            timerF = timerF + Time.deltaTime;

            //reset
            if(timerF > endtimeF)
            {
                StartBool = false;
                timerF = 0;
                // Only the alpha drops to 0, which keeps the green tint ready for the next
                // highlight.
                GetComponent<Image>().color = new Color(0f, 1f, 44f / 255f, 0f);
            }
        }
	}
}
