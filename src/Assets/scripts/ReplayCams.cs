using UnityEngine;

//KO replay camera: while enabled it moves along with the fighters it is given and looks at their heads
public class ReplayCams : MonoBehaviour {

	public GameObject Player1;
	public GameObject Player2;
	public GameObject Player1Head;
	public GameObject Player2Head;

	public bool FollowBool = true; //keep the distance to the fighters that the camera had when it got them

	Vector3 OffsetV3;
	GameObject LastPlayer1;
	GameObject LastPlayer2;
	bool HasOffsetBool;

	void OnDisable(){
		HasOffsetBool = false;
	}

	void LateUpdate(){
		if (!Player1 || !Player2) {
			return;
		}

		Vector3 MidPos = (Player1.transform.position + Player2.transform.position) / 2;

		if (!HasOffsetBool || !System.Object.ReferenceEquals (LastPlayer1, Player1) || !System.Object.ReferenceEquals (LastPlayer2, Player2)) {
			OffsetV3 = transform.position - MidPos;
			LastPlayer1 = Player1;
			LastPlayer2 = Player2;
			HasOffsetBool = true;
		}

		if (FollowBool) {
			transform.position = MidPos + OffsetV3;
		}

		Vector3 LookPos = MidPos;
		if (Player1Head && Player2Head) {
			LookPos = (Player1Head.transform.position + Player2Head.transform.position) / 2;
		}
		transform.LookAt (LookPos);
	}
}
