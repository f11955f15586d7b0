/*
 * Each click shows the mute icon if the shock icon was showing, otherwise the shock icon, then
 * toggles vibration through VibrationUtils.
 */
using UnityEngine;
using UnityEngine.UI;

public class MobileVibration : MonoBehaviour
{
    public Image iconMute;

    public Image iconShock;

    public void OnClickShock()
    {
        if (iconShock.enabled)
        {
            iconShock.enabled = false;
            iconMute.enabled = true;
        }
        else
        {
            iconMute.enabled = false;
            iconShock.enabled = true;
        }
        VibrationUtils.ToggleVibrationEnabled();
    }
}
