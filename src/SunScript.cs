/*
 * Sets the light's intensity each frame from the object's Y rotation, measured against the Y
 * position recorded at Start.
 */
using UnityEngine;

public class SunScript : MonoBehaviour {

    public Vector3 DarkSundV;

    public float StartIntensityNight,difIntensity,DayIntensity = 1.43f;
	// Use this for initialization
	void Start () {
        StartIntensityNight = GetComponent<Light>().intensity;
        difIntensity = DayIntensity - StartIntensityNight;
        DarkSundV = gameObject.transform.position;

	}
	
	// Update is called once per frame
	void Update () {
       float yOfSun = transform.eulerAngles.y;

        yOfSun -= DarkSundV.y;
        // For example, a start intensity of 0.5, difIntensity 0.93, DarkSundV.y 10 and yOfSun 10
        // give 0.5 - 0.45 + 0.93 / 1 / 50 = 0.0686.
        float tFloat = StartIntensityNight - 0.45f + difIntensity / (DarkSundV.y / yOfSun)/50;
        GetComponent<Light>().intensity = tFloat;
	    
	}
}
