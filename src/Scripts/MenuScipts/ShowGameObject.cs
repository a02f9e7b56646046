/*
 * Deactivates every HideGameObjectsGO object, then activates every ShowGameObjectGO object, so an
 * object listed in both arrays ends up active.
 */
using UnityEngine;

public class ShowGameObject : MonoBehaviour
{ public GameObject[] ShowGameObjectGO;
    public GameObject[] HideGameObjectsGO;

    public void Show()
    {

        for (int x = 0; x < HideGameObjectsGO.Length; x++)
        {HideGameObjectsGO[x].SetActive(false);}
        for (int x = 0; x < ShowGameObjectGO.Length; x++)
        {ShowGameObjectGO[x].SetActive(true);}
       


    }
}
