/*
 * Configures one family of mission obstacles on top of the shared mission controller. Show and
 * hide work on the whole sibling group under the given obstacle's parent, sliding every child to a
 * local Y of -2 to show it and to -6 to retract it. The three tuning getters pick a per-category
 * table and index it with the current difficulty, so setCategory must store category and
 * difficulty before they are read. setCategory also picks the uniform obstacle scale: 260 for the
 * two big categories and 130 for all others.
 */
using UnityEngine;
using DG.Tweening;

public class MissionNetController : MissionGenericController {

	/// <summary>
	/// Uniform scale that setCategory copies into the obstacle scale fields for every category
	/// other than BIG_1 and BIG_2.
	/// </summary>
	public float smallfanXScale= 130;
	public float smallfanYScale= 130;
	public float smallfanZScale= 130;

	public float bigfanXScale= 260;
	public float bigfanYScale= 260;
	public float bigfanZScale= 260;

	public override void animateObstacleIn(GameObject obstacle){

		// Works on the parent so the passed child and all its siblings move together, which means
		// the obstacle must have a parent.
		GameObject mainObstacle = obstacle.transform.parent.gameObject;
		for (int ii = 0; ii < mainObstacle.transform.childCount; ii++) {
			GameObject child = mainObstacle.transform.GetChild (ii).gameObject;
		
			child.SetActive (true);
			child.transform.DOLocalMoveY(-2f,0.3f);
		}
	}

	public override void animateObstacleOut(GameObject obstacle){
		GameObject mainObstacle = obstacle.transform.parent.gameObject;
		for (int ii = 0; ii < mainObstacle.transform.childCount; ii++) {
			GameObject child = mainObstacle.transform.GetChild (ii).gameObject;
			// Children stay active here; only their local Y changes, over 0.3 seconds.
			child.transform.DOLocalMoveY (-6, 0.3f);
		}
	}

	public override float getContinousRotationSpeed ()
	{
		// Each table has three entries indexed by the difficulty cast to int, so difficulty must
		// map to 0, 1 or 2. For example, SMALL_3 at difficulty 1 gives 55. Categories without a
		// case, including the big ones, get 30.
		switch (category) {
		case MissionGenericController.MissionCategories.SMALL_2:
			int[] arraySmall2 = { 45, 60, 40 };
			return arraySmall2[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_3:
			int[] arraySmall3 = { 25 , 55, 40 };
			return arraySmall3[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_4:
			int[] arraySmall4 = { 20, 35, 40 };
			return arraySmall4[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_SKIP_2:
			int[] arraySmallSkip2 = { 20, 60, 40 };
			return arraySmallSkip2[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_SKIP_1:
			int[] arraySmallSkip1 = { 25, 40, 40 };
			return arraySmallSkip1[(int)difficulty];
		}
		return 30;
	}

	/// <summary>
	/// Same table shape as the speed lookup: SMALL_SKIP_1 at difficulty 1 gives 100, and any
	/// category without a case gives 30.
	/// </summary>
	public override float getOneTimeRotationAngel(){
		switch (category) {
		case MissionGenericController.MissionCategories.SMALL_2:
			int[] arraySmall2 = { 20, 50, 40 };
			return arraySmall2[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_3:
			int[] arraySmall3 = { 20 , 60, 40 };
			return arraySmall3[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_4:
			int[] arraySmall4 = { 20, 40, 40 };
			return arraySmall4[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_SKIP_2:
			int[] arraySmallSkip2 = { 20, 50, 40 };
			return arraySmallSkip2[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_SKIP_1:
			int[] arraySmallSkip1 = { 20, 100, 40 };
			return arraySmallSkip1[(int)difficulty];
		default:
			return 30;
		}
	}

	/// <summary>
	/// Returns seconds as floats. Every table ends in 0.2 for the third difficulty, and categories
	/// without a case get 1.0.
	/// </summary>
	public override float getRotationYoyoTime(){
		switch (category) {
		case MissionGenericController.MissionCategories.SMALL_2:
			float[] arraySmall2 = { 1.0f, 0.5f, 0.2f };
			return arraySmall2[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_3:
			float[] arraySmall3 = { 1.0f , 1.2f, 0.2f };
			return arraySmall3[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_4:
			float[] arraySmall4 = { 1.0f, 1.4f, 0.2f };
			return arraySmall4[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_SKIP_2:
			float[] arraySmallSkip2 = { 1.0f, 0.9f, 0.2f };
			return arraySmallSkip2[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_SKIP_1:
			float[] arraySmallSkip1 = { 1.0f, 0.9f, 0.2f };
			return arraySmallSkip1[(int)difficulty];
		default:
			return 1.0f;
		}
	}


	public override void obstacleColor(GameObject obstacle,Color col,Color col2){
		// The net is the second child (index 1) of the obstacle's parent, so that group needs at
		// least two children. Both the net and the obstacle get col in their first material.
		GameObject net = obstacle.transform.parent.gameObject.transform.GetChild (1).gameObject;
		obstacle.GetComponent<MeshRenderer> ().materials [0].color = col;
		net.GetComponent<MeshRenderer> ().materials [0].color = col;
	}
		
	public override void scaleZeroMesh(GameObject obj)
	{
		// Deactivates each direct child rather than changing any scale.
		for (int ii = 0; ii < obj.transform.childCount; ii++) {
			Transform ring = obj.transform.GetChild (ii); 
			ring.gameObject.SetActive (false);
		}
	}
	public override void setCategory(MissionGenericController.MissionCategories cat, MissionGenericController.MissionDifficulty difficulty1, GameManagerBuildBox.ObstaclesState movingState1, MissionGenericController.MissionDirection directionMoving1)
	{
		// The assignments after the base call set the final category, moving state, difficulty and
		// direction, so the tuning getters read the arguments passed here.
		base.setCategory (cat, difficulty, movingState, directionMoving1);
		category = cat;
		movingState = movingState1;
		difficulty = difficulty1;
		directionMoving = directionMoving1;
		// Example: BIG_2 sets all three obstacle scales to 260, while SMALL_3 sets them to 130.
		if (cat == MissionGenericController.MissionCategories.BIG_1 || cat == MissionGenericController.MissionCategories.BIG_2) {
			obstacleXScale = bigfanXScale;
			obstacleYScale = bigfanYScale;
			obstacleZScale = bigfanZScale;
		} else {
			obstacleXScale = smallfanXScale;
			obstacleYScale = smallfanYScale;
			obstacleZScale = smallfanZScale;
		}

	}

	void Update () {
		
	}
}
