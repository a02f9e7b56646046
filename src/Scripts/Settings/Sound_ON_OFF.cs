/*
 * Applies the saved SoundSetting preference to the global AudioListener volume on Awake: 1 mutes
 * all audio and 0 sets full volume.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Sound_ON_OFF : MonoBehaviour
{
    public Sound_ON_OFF() { }
    private void Awake()
    {
        CalcSound(ObscuredPrefs.GetInt("SoundSetting"));
    }
    public void CalcSound(int SoundInt)
    {

        switch (SoundInt)
        {
            case 0x1:
                AudioListener.volume = 0f;
                break;
            case 0x0:
                AudioListener.volume = 1f;
                break;
            // Any other value leaves the volume unchanged and only logs.
            default:
                print("Incorrect intelligence level.");
                break;
        }

    }

}
