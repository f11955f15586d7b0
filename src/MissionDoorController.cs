/*
 * Uses sliding instead of scaling: each visible piece slides along local Y to a distance set by
 * category and difficulty, then slides back to 6 on exit. setCategory lets the base class hide and
 * arrange the children and stores the settings. It then parks every inner piece at Y 6 with the
 * configured scale and deactivates it until the base trigger calls animateObstacleIn.
 */
using UnityEngine;
using DG.Tweening;

public class MissionDoorController : MissionGenericController {

	public override void animateObstacleIn(GameObject obstacle) {

		// Reactivates the inner piece that hideDoor deactivated during setCategory.
		obstacle.SetActive (true);

		float distance = getDoorDistance ();

		obstacle.transform.DOLocalMoveY (distance,0.3F);

	}

	public override void animateObstacleOut(GameObject obstacle ) {

		obstacle.transform.DOLocalMoveY (6,0.4F);
	}


	public override float getContinousRotationSpeed() {

		int[] values = { 20,20 ,40 }; //easy,medium,high
		int[] values2 = { 20,20 ,40 }; //easy,medium,high


		// Only SMALL_1 and SMALL_2 have tables, so every other category falls to the default.
		switch (category)
		{
		case MissionCategories.SMALL_1:
			return values[(int)difficulty];
		case MissionCategories.SMALL_2:
			return values2[(int)difficulty];
		default:
			return 30;
		}
	}

	/// <summary>
	/// Target local Y for animateObstacleIn, indexed by difficulty (EASY 0, MEDIUM 1, HIGH 2);
	/// SMALL_2 at MEDIUM gives 4.5.
	/// </summary>
	public float getDoorDistance() {

		float[] values = { 4, 1.7f, 2 }; //easy,medium,high
		float[] values2 = { 4, 4.5f, 2 }; //easy,medium,high


		switch (category)
		{
		case MissionCategories.SMALL_1:
			return values[(int)difficulty];
		case MissionCategories.SMALL_2:
			return values2[(int)difficulty];
		default:
			return 3;
		}
	}
	public override float getOneTimeRotationAngel() {

		int[] values = { 20,50 ,40 }; //easy,medium,high
		int[] values2 = { 20,100 ,40 }; //easy,medium,high


		switch (category)
		{
		case MissionCategories.SMALL_1:
			return values[(int)difficulty];
		case MissionCategories.SMALL_2:
			return values2[(int)difficulty];
		default:
			return 30;
		}
	}

	public override float getRotationYoyoTime() {
		float[] values = {1f,1f,1f }; //easy,medium,high
		float[] values2 = {1f,1.2f,1f }; //easy,medium,high


		switch (category)
		{
		case MissionCategories.SMALL_1:
			return values[(int)difficulty];
		case MissionCategories.SMALL_2:
			return values2[(int)difficulty];
		default:
			return 1;
		}
	}

	void hideDoor(){

		for(int i=0; i < transform.childCount; i++)
		{
			var child = transform.GetChild(i).gameObject;
			var actualObject = child.transform.GetChild (0).gameObject;

			actualObject.gameObject.SetActive (false);
		}
	}


	public override void setCategory( MissionCategories cat ,MissionDifficulty difficulty1,GameManagerBuildBox.ObstaclesState movingState1, MissionDirection directionMoving1  ) {

		// The base call uses only cat to hide and arrange children, and the fields are updated
		// after it.
		base.setCategory (cat,difficulty,movingState,directionMoving1);
		category = cat;
		movingState = movingState1;
		difficulty = difficulty1;
		directionMoving = directionMoving1;
		setDoorDistance();
		hideDoor ();
	}

	/// <summary>
	/// Resets each child's first child to Y 6, the same height animateObstacleOut returns to, so
	/// every entry slides from a known start.
	/// </summary>
	void setDoorDistance(){
		for(int i=0; i < transform.childCount; i++)
		{
			var child = transform.GetChild(i).gameObject;
			var actualObject = child.transform.GetChild (0).gameObject;

			actualObject.transform.localPosition = new Vector3 (0, 6, 0);
			actualObject.transform.localScale = new Vector3 (obstacleXScale, obstacleYScale, obstacleZScale);
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
