/*
 * Places Player1GO for a submission animation. It measures how far that player moves between two
 * moments and shifts the start marker by that offset. TimeFreeze1 must record the first position
 * before TimeFreeze2 first runs. Otherwise the offset uses StartPos's inspector value. Pressing P
 * restarts both animators from the corrected marker.
 */
using UnityEngine;

public class SubmissionAnimTScript : MonoBehaviour {

	public GameObject Player1GO;
	public GameObject Player2GO;
	public Transform TackleFinalPos;


    public Vector3 StartPos;
    public Vector3 EndPos;
    public Vector3 DifPos;


    public Transform EndSubmissionTransformPOS;
    bool Once;
    bool Once2;
    public Transform START_SubmissionPOS;

    public Transform Hips1, Hips2;
    public Vector3 DifV;


    public void TimeFreeze2()
    {
        if (Once == false)
        {
            EndPos = Player1GO.transform.position;

            // StartPos (0,0,0) and EndPos (2,0,1) give DifPos (-2,0,-1), which places the start
            // marker that far from the end marker.
            DifPos = StartPos - EndPos;
            Debug.Log(EndPos);
            Debug.Log(DifPos);
            Once = true;
        }
       
        // This line sits outside the guard, so each call re-places the marker from the offset
        // captured once.
        START_SubmissionPOS.position = EndSubmissionTransformPOS.position + DifPos;
    }
    public void TimeFreeze1()
    {
        if (Once2 == false)
        {
         
            StartPos = Player1GO.transform.position;

            Debug.Log(StartPos);
            Once2 = true;
        }
    }
    // Use this for initialization
    void Start () {
	
	}




	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown("p"))
        {

            // Rebind returns both animators to their default state before the new integers are
            // set.
            Player1GO.GetComponent<Animator>().Rebind();
            Player2GO.GetComponent<Animator>().Rebind();
           
            Player1GO.transform.position = START_SubmissionPOS.transform.position;
            Player1GO.GetComponent<Animator>().SetInteger("SubmissionInt", 5);
            Player2GO.GetComponent<Animator>().SetInteger("SubmissionInt", 6);
        }
    }

	
}
