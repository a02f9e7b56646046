/*
 * On trigger contact with the opponent's body, lowers the other side's life and notifies the input
 * script, once per arming of HitCheckBool.
 */
using UnityEngine;

public class HitScript : MonoBehaviour
{
    public InputScript InputScript;
    public bool HitCheckBool;
    public AudioSource AudioSource;
    public HealthScript otherHealthScript;
    public bool AI_Bool;

    void OnTriggerEnter(Collider other)
	{
        // AI_Bool picks the opponent tag: BodyP2 when false, BodyP1 when true.
        if (!AI_Bool)
        {
            if (other.gameObject.CompareTag("BodyP2") && HitCheckBool)
            {
                otherHealthScript.GetLife2();
                // Clearing the flag blocks further hits until it is set true again.
                HitCheckBool = false;

                InputScript.HittedEnemyBool = true;
                InputScript.GotHitted2();
            }
        }
        else
        {
            if (other.gameObject.CompareTag("BodyP1") && HitCheckBool)
            {
                otherHealthScript.GetLife2();
                HitCheckBool = false;

                InputScript.HittedEnemyBool = true;
                InputScript.GotHitted2();
            }
        }
	}
}
