/*
 * Supplies per-category, per-difficulty tuning for a ring of scaled obstacles, read by the base
 * checkMovingState: continuous rotation speed, one-time rotation angle and yoyo swing time. Each
 * table is indexed by (int)difficulty in EASY, MEDIUM, HIGH order. setCategory lets the base hide
 * and arrange the children and stores the settings. It then picks the big or small scale that the
 * base animateObstacleIn later tweens each visible obstacle up to.
 */
using UnityEngine;
using DG.Tweening;

public class MissionFanController : MissionGenericController {

	/// <summary>
	/// Scale targets used for all non-BIG categories.
	/// </summary>
	public float smallfanXScale = 176;
	public float smallfanYScale = 176;
	public float smallfanZScale  = 176;

	/// <summary>
	/// Scale targets used for BIG_1 and BIG_2.
	/// </summary>
	public float bigfanXScale = 260;
	public float bigfanYScale = 260;
	public float bigfanZScale  = 260;

	/// <summary>
	/// Example: BIG_1 at MEDIUM returns 65, so the base sets a z rotation rate of 65 when
	/// AntiClockWise or -65 when ClockWise.
	/// </summary>
	public override float getContinousRotationSpeed() {

		int[] values = { 20,50 ,40 }; //easy,medium,high
		int[] values2 = { 20,50 ,40 }; //easy,medium,high
		int[] values3 = { 20,30,40 }; //easy,medium,high
		int[] values4 = { 20,25,40 }; //easy,medium,high
		int[] values5 = {20,25,40 }; //easy,medium,high
		int[] values6 = { 20,20,40 }; //easy,medium,high
		int[] values7 = { 20,65,40 }; //easy,medium,high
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
		// Every category has a case, so this default, like those in the two methods below, only
		// answers a value cast from outside the enum.
		default:
			return 30;
		}
	}
/// <summary>
/// Example: BIG_1 at HIGH gives 200, so from a previous angle of 10, AntiClockWise turns to 210 and
/// ClockWise to -190 over half a second.
/// </summary>
public override float getOneTimeRotationAngel() {

		int[] values = { 50,100 ,40 }; //easy,medium,high
		int[] values2 = { 50,150 ,40 }; //easy,medium,high
		int[] values3 = { 50,150 ,40 }; //easy,medium,high
		int[] values4 = { 50,150 ,40 }; //easy,medium,high
		int[] values5 = { 50,100,40 }; //easy,medium,high
		int[] values6 = { 50,100,40 }; //easy,medium,high
	int[] values7 = {50,50,200 }; //easy,medium,high
	int[] values8 = { 50,100,200 }; //easy,medium,high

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
/// Seconds per yoyo leg, with 8 legs per run; SMALL_4 at MEDIUM gives 2, so the swing lasts 16
/// seconds.
/// </summary>
public override float getRotationYoyoTime() {
float[] values = {1f,0.5f,0.2f }; //easy,medium,high
float[] values2 = {1f,0.5f,0.2f }; //easy,medium,high
float[] values3 = {1f,1.5f,0.2f }; //easy,medium,high
float[] values4 = {1f,2f,0.2f }; //easy,medium,high
float[] values5 = {1f,0.8f,0.2f }; //easy,medium,high
float[] values6 = {1f,0.8f,0.2f }; //easy,medium,high
float[] values7 = {1f,0.5f,0.2f }; //easy,medium,high
float[] values8 = {1f,0.8f,0.2f }; //easy,medium,high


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


	public override void setCategory( MissionCategories cat ,MissionDifficulty difficulty1,GameManagerBuildBox.ObstaclesState movingState1, MissionDirection directionMoving1 ) {

		// The base reads only cat, hiding and arranging children before these fields change.
		base.setCategory (cat,difficulty,movingState,directionMoving1);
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
