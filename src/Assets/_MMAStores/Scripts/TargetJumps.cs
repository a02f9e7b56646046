/*
 * Cycles through Targets in order, showing one every 0.4 seconds and hiding the rest; after the
 * last one the index resets to 0 and the cycle repeats.
 */
using UnityEngine;
using UnityEngine.UI;

public class TargetJumps : MonoBehaviour {

    float Timer;
    public GameObject[] Targets;
    int CounterInt;

    void Update()
    {
        if (CounterInt < Targets.Length)
        {
            Timer += Time.deltaTime;

            if (Timer > 0.4f)
            {
                for (int i=0; i<Targets.Length; i++)
                {
                    Targets[i].SetActive(false);
                }

                Targets[CounterInt].SetActive(true);

                Timer = 0;
                CounterInt++;
            }

        }
        else
        {
            CounterInt = 0;
        }
    }
}
