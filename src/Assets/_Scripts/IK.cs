using UnityEngine;

// This is the ik handle script that controls where the head looks.
[RequireComponent(typeof(Animator))]
public class IK : MonoBehaviour
{

    protected Animator avatar;

    public bool ikActive;
    public Transform bodyObj;
    public Transform lookAtObj;
    public float lookAtWeight = 1.0f;

    void Start()
    {
        // Start forces IK on, overriding any value set in the inspector.
        ikActive = true;
        avatar = GetComponent<Animator>();
    }

    void OnAnimatorIK(int layerIndex)
    {

        if (avatar)
        {

            // check if an IK is active in the unity gui
            if (ikActive)
            {
				// Body weight is full while head and eyes use 0.5 and 0.25.
				avatar.SetLookAtWeight(lookAtWeight, 1.0f, 0.5f, 0.25f, 1.0f );
                // set the look target position, if one has been assigned
                if (lookAtObj != null)
                {
                    avatar.SetLookAtPosition(lookAtObj.position);
                }
            }
            // if no IK is active, drop the look weight and place the look target in front of the body
            else
            {
                avatar.SetLookAtWeight(0);

                if (lookAtObj != null)
                {
                    // Offset is body-local, 0.5 up and 1 forward, so re-enabling IK starts from
                    // straight ahead rather than a stale point.
                    lookAtObj.position = avatar.bodyPosition + avatar.bodyRotation * new Vector3(0f, 0.5f, 1f);
                }
            }
        }
    }
}
