// Stand-in for the UI motion components of the EasyMobile package: EMOpenCloseMotion (Open shows
// the object, Close hides it) and EMSimpleMotion (PlayMotion records the motion played).
using UnityEngine;

namespace EasyMobile { public static class EasyMobileNamespace { } }

public class EMOpenCloseMotion : MonoBehaviour
{
    public void Open(bool immediately) { gameObject.SetActive(true); }
    public void Close(bool immediately) { gameObject.SetActive(false); }
}

public class EMSimpleMotion : MonoBehaviour
{
    public string lastMotion;
    public int played;
    public void PlayMotion(string motionName = "") { lastMotion = motionName; played++; }
}
