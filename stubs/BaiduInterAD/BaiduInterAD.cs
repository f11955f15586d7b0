// Stand-in for the Baidu interstitial ad (an ad network, not rebuilt): no interstitial is ever ready.
using UnityEngine;

public class BaiduInterAD
{
    static readonly BaiduInterAD instance = new BaiduInterAD();
    public static BaiduInterAD Instance { get { return instance; } }
    public bool IsADLoaded { get { return false; } }
    public void ShowAD() { Debug.Log("BaiduInterAD: no interstitial to show"); }
}
