// Stands in for Anti-Cheat Toolkit's ObscuredPrefs: PlayerPrefs under its own prefixed keys (no encryption).
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        private const string KeyPrefix = "ObscuredPrefs.";

        public static bool HasKey(string key)
        {
            return PlayerPrefs.HasKey(KeyPrefix + key);
        }

        public static int GetInt(string key)
        {
            return HasKey(key) ? PlayerPrefs.GetInt(KeyPrefix + key) : 0;
        }

        public static void SetInt(string key, int value)
        {
            // Writes a plain int, while ACTk's ObscuredPrefs stores every value as an encrypted
            // string under an encrypted key.
            PlayerPrefs.SetInt(KeyPrefix + key, value);
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            return HasKey(key) ? PlayerPrefs.GetString(KeyPrefix + key) : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            PlayerPrefs.SetString(KeyPrefix + key, value);
        }
    }
}
