// Stand-in for the Ultimate Joystick asset (the global class UltimateJoystick): only the static calls the game
// makes, by joystick name; nothing is drawn, and each call is recorded for a test to read.
using System.Collections.Generic;

public static class UltimateJoystick
{
    // Recorded state (stand-in only), in call order: "UpdatePositioning:<name>" or "ResetJoystick:<name>".
    public static readonly List<string> Calls = new List<string>();

    public static void UpdatePositioning(string joystickName)
    {
        Calls.Add("UpdatePositioning:" + joystickName);
    }

    public static void ResetJoystick(string joystickName)
    {
        Calls.Add("ResetJoystick:" + joystickName);
    }
}
