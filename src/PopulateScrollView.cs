using UnityEngine;

public class PopulateScrollView : MonoBehaviour {
	public GameObject prefab ;
	public int numberOfChars = 10;
	void addListObjects() {
		// The first child is the template, so starting at 1 gives numberOfChars entries, template
		// included.
		GameObject tempPrefab = transform.GetChild (0).gameObject; // For first time cloning
		for (int i = 1; i < numberOfChars; i++) {
			GameObject prefabContinue = Instantiate (tempPrefab);
			prefabContinue.transform.parent = this.transform;

		}
	}

	// Use this for initialization
	void Start () {
		addListObjects ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
