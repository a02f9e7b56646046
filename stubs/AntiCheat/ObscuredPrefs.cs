// Stand-in for Code Stage Anti-Cheat Toolkit's ObscuredPrefs: player prefs the real one encrypts; here they
// are stored plainly through UnityEngine.PlayerPrefs under the same key (no encryption, no tamper checks).
namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        public static int GetInt(string key) => UnityEngine.PlayerPrefs.GetInt(key, 0);

        public static void SetInt(string key, int value) => UnityEngine.PlayerPrefs.SetInt(key, value);

        public static float GetFloat(string key) => UnityEngine.PlayerPrefs.GetFloat(key, 0f);

        public static void SetFloat(string key, float value) => UnityEngine.PlayerPrefs.SetFloat(key, value);

        public static string GetString(string key) => UnityEngine.PlayerPrefs.GetString(key, "");

        public static string GetString(string key, string defaultValue) => UnityEngine.PlayerPrefs.GetString(key, defaultValue);

        public static void SetString(string key, string value) => UnityEngine.PlayerPrefs.SetString(key, value);
    }
}
