/*
 * Pools particle objects for each prefab. Start fills one inactive list per prefab, and
 * getObstacle hands out a member that isn't playing, growing that list when every member is busy.
 * Each pooled root must carry a ParticleSystem.
 */
using UnityEngine;
using System.Collections.Generic;

public class ParticlePoolManager : MonoBehaviour {
	/// <summary>
	/// Indexed like ObstaclePrefabs, so the pool for prefab i sits at position i.
	/// </summary>
	List<List<GameObject>> obstacles = new List<List<GameObject>> ();
	public List<GameObject> ObstaclePrefabs = new List<GameObject>();
	public List<int> obstacleTypePoolCount = new List<int>();

	public void addObstacles() {
		for (int i = 0; i < ObstaclePrefabs.Count; i++) {
			List<GameObject> obstaclesTemp = new List<GameObject> ();
			// obstacleTypePoolCount needs an entry for every prefab index.
			int totalCountOfTypeObstacles = obstacleTypePoolCount [i];
			for (int countInt = 0; countInt < totalCountOfTypeObstacles; countInt++) {
				GameObject prefabCall = ObstaclePrefabs [i];
				GameObject obstaclePrefabs =  Instantiate (prefabCall);
				obstaclePrefabs.SetActive (false);
				obstaclePrefabs.transform.parent = this.transform;
				obstaclesTemp.Add (obstaclePrefabs);
			}
			obstacles.Add(obstaclesTemp);
		}
	}
		
	public GameObject getObstacle( int index) {
		List<GameObject> obstacleTemp = obstacles [index];
		for (int i = 0; i < obstacleTemp.Count; i++) {
			GameObject obstaclePropTemp = obstacleTemp [i];
			// The first member not playing is reused and cleared of leftover particles.
			if (obstaclePropTemp.GetComponent<ParticleSystem>().isPlaying == false) {
				obstaclePropTemp.SetActive (true);
				obstaclePropTemp.GetComponent<ParticleSystem> ().Clear ();
				return obstaclePropTemp;
			}
		}
		// When every member is busy, a fresh instance joins the list, so the pool grows.
		GameObject obstacleCopy = ObstaclePrefabs [index];
		GameObject obstacle =  Instantiate (obstacleCopy);
		obstacle.SetActive (true);
		obstacleTemp.Add (obstacle);
		return obstacle;

	}
	// Use this for initialization
	void Start () {
		addObstacles ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
