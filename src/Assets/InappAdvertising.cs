/*
 * Holds a banner GameObject reference; Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class InappAdvertising : MonoBehaviour
{

	public GameObject BannerGO;



	void Start ()
	{
		
	}

	void Update ()
	{
		
	}
}
