/*
 * Keeps a fan's Animator cycling among three animation states, picking one at random at start and
 * again each time the timer passes IntervallTime.
 */
using UnityEngine;

public class FansRandomAnim : MonoBehaviour {

    int RandomAnimtation;
    public Animator FanAnimC;


    float timer;
    public float IntervallTime;

    // Use this for initialization
    void Start () {
        // Random.Range with ints excludes the upper bound, so the pick is 1, 2 or 3, one per
        // state.
        RandomAnimtation = Random.Range(1, 4);

        if (RandomAnimtation == 1)
        {
            FanAnimC.Play("ArmWave");
        }
        if (RandomAnimtation == 2)
        {
            FanAnimC.Play("Yelling");
        }

        if (RandomAnimtation == 3)
        {
            FanAnimC.Play("HandsUp");
        }
    }

    // Update is called once per frame
    void Update ()
    {
        timer += Time.deltaTime;
        if (timer > IntervallTime)
        {
            RandomAnimtation = Random.Range(1, 4);
            if (RandomAnimtation == 1)
            {
                FanAnimC.Play("ArmWave");
            }
            if (RandomAnimtation == 2)
            {
                FanAnimC.Play("Yelling");
            }
            if (RandomAnimtation == 3)
            {
                FanAnimC.Play("HandsUp");
            }
            // The timer restarts at 0 instead of subtracting the interval, so any overshoot past
            // IntervallTime is dropped.
            timer = 0;
        }
        }
}
