/*
 * Forwards SendEndInt to Controller's SendInput or SendInput2, depending on which public method a
 * caller invokes.
 */
using UnityEngine;
using UnityEngine.UI;

public class SendInput : MonoBehaviour
{
    public Controller Controller;
    public int SendEndInt;
    public void ZControllerP()
    {
        Controller.SendInput(SendEndInt);
        
    }
    public void ZControllerP2()
    {
        Controller.SendInput2(SendEndInt);

    }
}
