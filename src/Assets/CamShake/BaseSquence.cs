/*
 * Plays a flipbook animation by putting each texture from Sequenz onto SquenceMaterial's main
 * texture every 0.05 s. After the last frame it destroys or deactivates its GameObject, depending
 * on destroy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BaseSquence : MonoBehaviour
{

    public Material SquenceMaterial;

    public string SequenceFolder_String;

    public List<Texture> Sequenz = new List<Texture>();

    int SequenzCounter;

    public bool destroy;


    void Start()
    {
        StartCoroutine(StartSequenz());

    }

    /// <summary>
    /// Each frame is handled by a new chained coroutine. With 10 textures the sequence ends after
    /// about 0.5 s, and an empty list makes the first index throw.
    /// </summary>
    IEnumerator StartSequenz()
    {

        yield return new WaitForSeconds(0.05f);

		SquenceMaterial.mainTexture = Sequenz[SequenzCounter];

        SequenzCounter++;

        if (SequenzCounter < Sequenz.Count)
        {

            StartCoroutine(StartSequenz());
            
        }
        else
        {
            if (destroy)
            {
                Destroy(gameObject);
            }

            else
            {
                gameObject.SetActive(false);
            }
        }


    }
}
