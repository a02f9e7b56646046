using UnityEngine;

public class Moves : MonoBehaviour 
{
    public string Name;
    public float BaseDamage;
    public int Attack_Int; //0 is empty 1 is punch, 2 is kick, 3 is clinch, 4 is submission, 5 is groundpunches, 6 is take down

    #region BOOLS
    /// <summary>
    /// Set separately from Attack_Int; nothing here keeps the two in agreement.
    /// </summary>
    public bool PunchBool;
    public bool KickBool;
    public bool ClinchBool;
    public bool SubmissionBool;
    public bool GroundPunchesBool;
    public bool TakeDownBool;
    #endregion
}
