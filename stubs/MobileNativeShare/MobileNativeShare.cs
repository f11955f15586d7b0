// Stand-in for the native share plug-in: there is no share sheet here, so it logs what would be shared.
using UnityEngine;

public static class MobileNativeShare
{
    public static void ShareTexture2D(Texture2D texture, string screenshotName, string text, string subject)
    {
        Debug.Log("MobileNativeShare: " + text);
    }
}
