using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays tube segments out in a row along Z and moves the one just passed to the far end.
/// </summary>
public class TubeController : MonoBehaviour
{
	public GameManagerBuildBox GameManager;
	private List<GameObject> obstacles = new List<GameObject>();
	public float tubeGap = 24f;
	public int numberOfTubes = 3;

	private void addObstacles()
	{
		for (int i = 0; i < base.transform.childCount; i++)
		{
			// With a gap of 24, children sit at Z 0, 24, 48 and so on, and their tags follow that
			// order.
			Vector3 localPosition = new Vector3(0f, 0f, i * tubeGap);
			GameObject gameObject = base.transform.GetChild(i).gameObject;
			gameObject.transform.localPosition = localPosition;
			gameObject.GetComponentInChildren<VortexTube>().tubeTag = i;
		}
	}

	public void changeTubeColor(Color col, Texture spr)
    {
		int SpecialMissionVortex = UserDefaultsHandler.getSelectedTube();
		for (int i = 0; i < base.transform.childCount; i++)
		{
			GameObject gameObject = base.transform.GetChild(i).gameObject;
			gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().material.color = col;
			gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().material.mainTexture = spr;
		}
	}

	public void resetObstacleInLast(GameObject stripObj)
	{
		if (GameManager.gameState != GameManagerBuildBox.GameState.GAME_MISSION_COMPLETED)
		{
			int tubeTag = stripObj.GetComponentInChildren<VortexTube>().tubeTag;
			// The segment just behind in the cycle becomes the new last one; tag 0 wraps to the
			// highest tag.
			int num = tubeTag - 1;
			if (tubeTag == 0)
			{
				num = base.transform.childCount - 1;
			}
			GameObject gameObject = stripObj;
			for (int i = 0; i < base.transform.childCount; i++)
			{
				GameObject gameObject2 = base.transform.GetChild(i).gameObject;
				if (gameObject2.GetComponentInChildren<VortexTube>().tubeTag == num)
				{
					gameObject = gameObject2;
					break;
				}
			}
			// Placed one gap beyond that segment, which keeps the spacing even as segments
			// recycle.
			stripObj.transform.position = new Vector3(0f, 0f, gameObject.transform.position.z + tubeGap);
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
