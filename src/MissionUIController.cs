using UnityEngine;

public class MissionUIController : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
	
	}

    /// <summary>
    /// showEasy, showMedium and showHard have empty bodies, so calling them changes nothing.
    /// </summary>
    public void showEasy()
    {
        
    }

    public void showMedium()
    {
    }

    public void showHard()
    {

    }

    // Update is called once per frame
    void Update () {
	
	}
}
