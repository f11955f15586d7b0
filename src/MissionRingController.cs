/*
 * Configures ring-style mission obstacles through the shared mission controller. The obstacle
 * itself is activated and slid along local X to -3.5 to show it and to -6.5 to retract it, each
 * over 0.6 seconds. The tuning getters index three-entry difficulty tables for SMALL_1 and SMALL_2
 * only. setCategory picks a uniform scale of 260 for the big categories and 176 for all others.
 */
using UnityEngine;
using DG.Tweening;

public class MissionRingController : MissionGenericController {

	public float smallfanXScale= 176;
	public float smallfanYScale= 176;
	public float smallfanZScale= 176;

	public float bigfanXScale= 260;
	public float bigfanYScale= 260;
	public float bigfanZScale= 260;

	/// <summary>
	/// Active state that scaleZeroMesh applies to every ring child. While it stays true, that call
	/// shows the rings instead of hiding them.
	/// </summary>
	public bool isShowActive = true;
	public override void animateObstacleIn(GameObject obstacle){
		obstacle.SetActive (true);
		obstacle.transform.DOLocalMoveX (-3.5f, 0.6f);
	}

	public override void animateObstacleOut(GameObject obstacle){
		obstacle.transform.DOLocalMoveX (-6.5f, 0.6f);
	}

	public override float getContinousRotationSpeed ()
	{
		// Difficulty cast to int must be 0, 1 or 2. SMALL_1 at difficulty 0 gives 55, and any
		// other category gives 30.
		switch (category) {
		case MissionGenericController.MissionCategories.SMALL_1:
			int[] arraySmall1 = { 55 , 30, 40 };
			return arraySmall1[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_2:
			int[] arraySmall2 = { 45, 30, 40 };
			return arraySmall2[(int)difficulty];
		default:
			return 30;
		}

	}

	/// <summary>
	/// SMALL_2 at difficulty 1 gives 70. Categories without a case fall back to 30.
	/// </summary>
	public override float getOneTimeRotationAngel(){
		switch (category) {
		case MissionGenericController.MissionCategories.SMALL_1:
			int[] arraySmall1 = { 20 , 30, 40 };
			return arraySmall1[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_2:
			int[] arraySmall2 = { 20, 70, 40 };
			return arraySmall2[(int)difficulty];
		default:
			return 30;
		}
	}

	public override float getRotationYoyoTime(){
		switch (category) {
		case MissionGenericController.MissionCategories.SMALL_1:
			// Both tables are the same: 1.0 s for the first two difficulties and 0.2 s for the
			// third.
			float[] arraySmall1 = { 1.0f , 1.0f, 0.2f };
			return arraySmall1[(int)difficulty];
		case MissionGenericController.MissionCategories.SMALL_2:
			float[] arraySmall2 = { 1.0f, 1.0f, 0.2f };
			return arraySmall2[(int)difficulty];
		default:
			return 1.0f;
		}
	}

	public override void obstacleColor(GameObject obstacle,Color col,Color col2){
		// Each direct child is a ring whose first child carries the fill mesh, and only that mesh
		// is recolored with col.
		for (int ii = 0; ii < obstacle.transform.childCount; ii++) {
			Transform ring = obstacle.transform.GetChild (ii); 
			GameObject fillPart = ring.gameObject.transform.GetChild (0).gameObject;
			fillPart.GetComponent<MeshRenderer> ().materials [0].color = col;
		}
	}

	public override void scaleZeroMesh(GameObject obj)
	{
		for (int ii = 0; ii < obj.transform.childCount; ii++) {
			Transform ring = obj.transform.GetChild (ii); 
			ring.gameObject.SetActive (isShowActive);
		}
	}
	public override void setCategory(MissionGenericController.MissionCategories cat, MissionGenericController.MissionDifficulty difficulty1, GameManagerBuildBox.ObstaclesState movingState1, MissionGenericController.MissionDirection directionMoving1)
	{
		// The field assignments after this call decide the values that the tuning getters later
		// read.
		base.setCategory (cat,difficulty, movingState,directionMoving1);
		category = cat;
		movingState = movingState1;
		difficulty = difficulty1;
		directionMoving = directionMoving1;
		// Example: BIG_1 gives all three obstacle scales 260, while SMALL_2 gives them 176.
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
