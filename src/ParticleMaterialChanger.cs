using UnityEngine;

/// <summary>
/// Holds only a GameManager reference, and Start and Update do nothing.
/// </summary>
public class ParticleMaterialChanger : MonoBehaviour {
	public GameObject GameManager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
