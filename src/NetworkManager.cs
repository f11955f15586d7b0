/*
 * Keeps one scene-surviving instance in Instance and reports whether the device has any internet
 * reachability at all.
 */
using UnityEngine;


public class NetworkManager : MonoBehaviour {
	public static NetworkManager Instance;

	// Use this for initialization
	void Awake () {
		DontDestroyOnLoad(this);
		Instance = this;
	}
	
	public bool HasNetwork()
	{
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			return false;
		}
		else
			return true;
	}
}
