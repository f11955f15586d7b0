/*
 * Builds the player's visible model under this object and drives its trail effects. Start loads
 * the prefab for the stored player choice and passes it to addModel, which parents a copy here,
 * may retexture the tagged player mesh and gives the child particle system the model's material.
 * startTrail switches trails on by a 1-based number.
 */
using UnityEngine;
using System.Collections.Generic;

public class ModelPrefabs : MonoBehaviour
{
	public GameObject GameManager;
	private TrailRenderer trailRender;

	public List<GameObject> allTrails = new List<GameObject> ();

	public void addModel(GameObject modelPrefab) {

		var item = Instantiate(modelPrefab);

		item.transform.position = transform.position;
		item.transform.parent = gameObject.transform;
		item.transform.localScale = new Vector3(1, 1, 1);
		item.transform.localRotation = Quaternion.Euler(0, 0, 0);

		GameObject model = GameObject.FindGameObjectWithTag ("PlayerMesh");

		if (UserDefaultsHandler.getSelectedPlayer () == 0) {

			if (UserDefaultsHandler.isDay ()) {
				model.GetComponent<MeshRenderer> ().sharedMaterial.mainTexture = GameManager.GetComponent<GameManagerBuildBox>().playerDayTexture;
			} else {
				model.GetComponent<MeshRenderer> ().sharedMaterial.mainTexture = GameManager.GetComponent<GameManagerBuildBox>().playerNightTexture;
			}
		}

		GameObject obj = item.transform.GetChild (0).gameObject;
		this.GetComponentInChildren<ParticleSystem> ().GetComponent<Renderer>().material=obj.GetComponent<MeshRenderer>().material;
	}

	// Use this for initialization
	void Start ()
	{
		int player = UserDefaultsHandler.getSelectedPlayer ();
		// Player choices are 0-based while resource names are 1-based, so player 0 loads
		// Chars/Char1.
		GameObject  model = Resources.Load("Chars/Char"+(player+1), typeof(GameObject)) as GameObject;

		addModel (model);

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}


	public void startTrail(int index){

		index--;

		if (index < allTrails.Count) {
			allTrails [index].SetActive(true);
		}

		if (index >= allTrails.Count - 1) {
			GameObject obj = allTrails [allTrails.Count - 1];

			// Example with four trails: startTrail(4) activates the last trail and sets its rate
			// to 5, while startTrail(9) sets 30 and larger numbers stay capped at 30.
			int rate= (index - (allTrails.Count - 2))*5;

			if (rate > 30) {
				rate = 30;
			}

			Debug.Log ("rateOverTime" + rate);

			ParticleSystem.EmissionModule em = obj.GetComponent <ParticleSystem> ().emission;
			em.rateOverTime = rate;
		}
	}
}
