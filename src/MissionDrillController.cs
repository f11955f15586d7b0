/*
 * Supplies per-category, per-difficulty tuning for a ring of scaled obstacles: continuous rotation
 * speed, one-time rotation angle and yoyo swing time. The base checkMovingState reads these values
 * when the player front enters. Each table is indexed by (int)difficulty, so its order must stay
 * EASY, MEDIUM, HIGH. setCategory also picks the big or small scale that the base
 * animateObstacleIn tweens each visible obstacle up to.
 */
using UnityEngine;
using DG.Tweening;

public class MissionDrillController : MissionGenericController {

	/// <summary>
	/// Scale targets for all non-BIG categories, copied into the obstacle scale by setCategory.
	/// </summary>
	public float smallfanXScale = 130;
	public float smallfanYScale = 130;
	public float smallfanZScale  = 130;

	/// <summary>
	/// Scale targets for BIG_1 and BIG_2.
	/// </summary>
	public float bigfanXScale = 260;
	public float bigfanYScale = 260;
	public float bigfanZScale  = 260;

	/// <summary>
	/// Example: SMALL_2 at MEDIUM returns 60, and with ClockWise the base stores -60 as the z
	/// rotation rate.
	/// </summary>
	public override float getContinousRotationSpeed() {

		int[] values = { 55,70 ,40 }; //easy,medium,high
		int[] values2 = { 45,60 ,40 }; //easy,medium,high
		int[] values3 = { 25,40,40 }; //easy,medium,high
		int[] values4 = { 20,35,40 }; //easy,medium,high
		int[] values5 = {20,35,40 }; //easy,medium,high
		int[] values6 = { 25,40,40 }; //easy,medium,high
		int[] values7 = { 40,65,40 }; //easy,medium,high
		int[] values8 = { 30,55,40 }; //easy,medium,high


		switch (category)
		{
		case MissionCategories.SMALL_1:
			return values[(int)difficulty];
		case MissionCategories.SMALL_2:
			return values2[(int)difficulty];
		case MissionCategories.SMALL_3:
			return values3[(int)difficulty];
		case MissionCategories.SMALL_4:
			return values4[(int)difficulty];
		case MissionCategories.SMALL_SKIP_2:
			return values5[(int)difficulty];
		case MissionCategories.SMALL_SKIP_1:
			return values6[(int)difficulty];
		case MissionCategories.BIG_1:
			return values7[(int)difficulty];
		case MissionCategories.BIG_2:
			return values8[(int)difficulty];
		// All eight categories have a case, so the default only answers a value cast from outside
		// the enum.
		default:
			return 30;
		}
	}
/// <summary>
/// Degrees added to the previous obstacle angle in the one-time move; SMALL_SKIP_1 at MEDIUM gives
/// 100, turning from 10 to 110 when AntiClockWise.
/// </summary>
public override float getOneTimeRotationAngel() {

		int[] values = { 20,30 ,40 }; //easy,medium,high
		int[] values2 = { 20,70 ,40 }; //easy,medium,high
		int[] values3 = { 20,50 ,40 }; //easy,medium,high
		int[] values4 = { 20,40 ,40 }; //easy,medium,high
		int[] values5 = { 20,50,40 }; //easy,medium,high
		int[] values6 = { 20,100,40 }; //easy,medium,high
	int[] values7 = {20,50,40 }; //easy,medium,high
	int[] values8 = { 20,50,40 }; //easy,medium,high

	switch (category)
		{
		case MissionCategories.SMALL_1:
			return values[(int)difficulty];
		case MissionCategories.SMALL_2:
			return values2[(int)difficulty];
		case MissionCategories.SMALL_3:
			return values3[(int)difficulty];
		case MissionCategories.SMALL_4:
			return values4[(int)difficulty];
		case MissionCategories.SMALL_SKIP_2:
			return values5[(int)difficulty];
		case MissionCategories.SMALL_SKIP_1:
			return values6[(int)difficulty];
		case MissionCategories.BIG_1:
			return values7[(int)difficulty];
		case MissionCategories.BIG_2:
			return values8[(int)difficulty];
		default:
			return 30;
		}
	}

/// <summary>
/// Seconds per yoyo leg; the base runs 8 legs, so SMALL_3 at MEDIUM lasts 8 × 0.9 = 7.2 seconds.
/// </summary>
public override float getRotationYoyoTime() {
float[] values = {1f,0.5f,0.2f }; //easy,medium,high
float[] values2 = {1f,0.5f,0.2f }; //easy,medium,high
float[] values3 = {1f,0.9f,0.2f }; //easy,medium,high
float[] values4 = {1f,1f,0.2f }; //easy,medium,high
float[] values5 = {1f,0.5f,0.2f }; //easy,medium,high
float[] values6 = {1f,0.5f,0.2f }; //easy,medium,high
float[] values7 = {1f,0.5f,0.2f }; //easy,medium,high
float[] values8 = {1f,0.5f,0.2f }; //easy,medium,high


switch (category)
{
	case MissionCategories.SMALL_1:
		return values[(int)difficulty];
	case MissionCategories.SMALL_2:
		return values2[(int)difficulty];
case MissionCategories.SMALL_3:
return values3[(int)difficulty];
	case MissionCategories.SMALL_4:
		return values4[(int)difficulty];
	case MissionCategories.SMALL_SKIP_2:
		return values5[(int)difficulty];
	case MissionCategories.SMALL_SKIP_1:
		return values6[(int)difficulty];
	case MissionCategories.BIG_1:
		return values7[(int)difficulty];
case MissionCategories.BIG_2:
return values8[(int)difficulty];
	default:
		return 1;
}
}


	public override void setCategory( MissionCategories cat ,MissionDifficulty difficulty1,GameManagerBuildBox.ObstaclesState movingState1, MissionDirection directionMoving1) {

		// The base method reads only cat, so it hides and arranges children before the fields
		// below are set.
		base.setCategory (cat,difficulty,movingState,directionMoving1 );

		category = cat;
		movingState = movingState1;
		difficulty = difficulty1;
		directionMoving = directionMoving1;
//set obstacle size acc to category
		if(cat == MissionCategories.BIG_1 || cat == MissionCategories.BIG_2){
			obstacleXScale = bigfanXScale;
			obstacleYScale = bigfanYScale;
			obstacleZScale = bigfanZScale;
		}
		else{
			obstacleXScale = smallfanXScale;
			obstacleYScale = smallfanYScale;
			obstacleZScale = smallfanZScale;
		}
	}

	// Update is called once per frame
	void Update () {

	}
}
