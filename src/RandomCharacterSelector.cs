using UnityEngine;

/// <summary>
/// Empty behaviour. The selection logic lives in RandomCharacterSelectorController.
/// </summary>
public class RandomCharacterSelector : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
