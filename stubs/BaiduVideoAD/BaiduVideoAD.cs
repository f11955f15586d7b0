// Stand-in for the Baidu rewarded video ad (an ad network, not rebuilt): its video is ready, and
// ShowAD completes it at once (onComplete, then onClosed). IsLoaded can be set false.
using UnityEngine;
using UnityEngine.Events;

public class BaiduVideoAD
{
    static readonly BaiduVideoAD instance = new BaiduVideoAD();
    public static BaiduVideoAD Instance { get { return instance; } }
    public bool IsLoaded { get; set; } = true;

    public void ShowAD(UnityAction onComplete, UnityAction onClosed = null)
    {
        Debug.Log("BaiduVideoAD: rewarded video shown and completed");
        if (onComplete != null) onComplete();
        if (onClosed != null) onClosed();
    }
}
