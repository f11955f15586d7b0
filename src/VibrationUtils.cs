using UnityEngine;

/// <summary>
/// Vibration on or off, kept in PlayerPrefs (on until turned off).
/// </summary>
public static class VibrationUtils
{
    public static string VibrationKey = "VibrationEnabled";

    public static bool VibrationEnabled()
    {
        return PlayerPrefs.GetInt(VibrationKey, 1) == 1;
    }

    public static void ToggleVibrationEnabled()
    {
        PlayerPrefs.SetInt(VibrationKey, VibrationEnabled() ? 0 : 1);
    }

    public static void Vibrate()
    {
        if (VibrationEnabled())
            Handheld.Vibrate();
    }

    public static void Vibrate(bool strong)
    {
        Vibrate();
    }
}
