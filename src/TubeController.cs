/*
 * Lays its child tubes in a row along Z, tubeGap apart, and tags each one with its index. It
 * recycles a tube by moving it one gap past the tube whose tag precedes its own, so the row cycles
 * through the tubes endlessly.
 */
using System.Collections.Generic;
using UnityEngine;

public class TubeController : MonoBehaviour
{
	public GameManagerBuildBox GameManager;
	private List<GameObject> obstacles = new List<GameObject>();
	public float tubeGap = 24f;
	public int numberOfTubes = 3;

	private void addObstacles()
	{
		for (int i = 0; i < transform.childCount; i++)
		{
			Vector3 localPosition = new Vector3(0f, 0f, i * tubeGap);
			GameObject tube = transform.GetChild(i).gameObject;
			tube.transform.localPosition = localPosition;
			tube.GetComponentInChildren<VortexTube>().tubeTag = i;
		}
	}

	public void changeTubeColor(Color col, Texture spr)
    {
		for (int i = 0; i < transform.childCount; i++)
		{
			GameObject tube = transform.GetChild(i).gameObject;
			tube.transform.GetChild(0).GetComponent<MeshRenderer>().material.color = col;
			tube.transform.GetChild(0).GetComponent<MeshRenderer>().material.mainTexture = spr;
		}
	}

	public void resetObstacleInLast(GameObject stripObj)
	{
		// Nothing is moved once the mission is completed.
		if (GameManager.gameState != GameManagerBuildBox.GameState.GAME_MISSION_COMPLETED)
		{
			int tubeTag = stripObj.GetComponentInChildren<VortexTube>().tubeTag;
			int previousTag = tubeTag - 1;
			// Tags wrap around: with 3 tubes, tag 0 is placed after tag 2.
			if (tubeTag == 0)
			{
				previousTag = transform.childCount - 1;
			}
			// If no tube has the previous tag, the strip is positioned one gap past its own
			// current Z.
			GameObject previousTube = stripObj;
			for (int i = 0; i < transform.childCount; i++)
			{
				GameObject tube = transform.GetChild(i).gameObject;
				if (tube.GetComponentInChildren<VortexTube>().tubeTag == previousTag)
				{
					previousTube = tube;
					break;
				}
			}
			stripObj.transform.position = new Vector3(0f, 0f, previousTube.transform.position.z + tubeGap);
		}
	}

	private void Start()
	{
		addObstacles();
	}

	private void Update()
	{
	}
}
