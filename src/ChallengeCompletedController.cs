/*
 * Keeps one persistent object that holds session counters (rounds, wheel spins) and a snapshot of
 * the last round's gem, score and second-chance values. For each character index it checks whether
 * that index's challenge is met. It checks through the saved high score, progress level or session
 * rounds. For each character whose stored status reads true and whose challenge passes, it writes
 * lock status 0. getListChallengesComplete also returns those indices, records them in
 * unlockBallIndexs and snapshots the current round from the game manager.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChallengeCompletedController : MonoBehaviour
{
	private static ChallengeCompletedController _instance;

	/// <summary>
	/// The static counters live for the whole process and are shared by every instance; this class
	/// only ever increments them.
	/// </summary>
	public static int wheelSpinnedNum;

	public static int roundNum;

	public static int lastGem;

	public static int lastScore;

	public static int lastScoreWithoutGem;

	public static int lastSecondChanceScore;

	/// <summary>
	/// Collects indices across calls without duplicates; it is created in Awake, which must run
	/// before getListChallengesComplete uses it.
	/// </summary>
	public static List<int> unlockBallIndexs;

	private void Awake ()
	{
		// A second copy is destroyed so the static state keeps a single owner across scene loads.
		if (Instance != null) {
			Destroy (gameObject);
		} else {
			Instance = this;
			DontDestroyOnLoad (gameObject);
		}
		if (unlockBallIndexs == null)
			unlockBallIndexs = new List<int> ();
	}

	/// <summary>
	/// Does the same status writes as getListChallengesComplete, but collects nothing and takes no
	/// snapshot.
	/// </summary>
	public static void checkChallengesComplete ()
	{
		for (int i = 0; i < UserDefaultsHandler.CharTotalNumber; i++) {
			string key = UserDefaultsHandler.CharPrefix + i;
			if (UserDefaultsHandler.isPlaneLockStatusInBool (key) && isChallengeCompletedForCharIndex (i))
				UserDefaultsHandler.savePlaneLockStatus (key, 0);
		}
	}

	public static GameManagerBuildBox getGameManagerObject ()
	{
		// Looks up the tagged object twice and returns null only when it lacks a
		// GameManagerBuildBox component.
		if (GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox> () != null)
			return GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManagerBuildBox> ();
		return null;
	}

	public int getLastGem ()
	{
		return lastGem;
	}

	public int getLastScore ()
	{
		return lastScore;
	}

	public int getLastScoreWithoutGem ()
	{
		return lastScoreWithoutGem;
	}

	public int getLastSecondChanceScore ()
	{
		return lastSecondChanceScore;
	}

	public static List<int> getListChallengesComplete ()
	{
		List<int> list = new List<int> ();
		for (int i = 0; i < UserDefaultsHandler.CharTotalNumber; i++) {
			string key = UserDefaultsHandler.CharPrefix + i;
			if (UserDefaultsHandler.isPlaneLockStatusInBool (key) && isChallengeCompletedForCharIndex (i)) {
				list.Add (i);
				if (!unlockBallIndexs.Contains (i))
					unlockBallIndexs.Add (i);
				Debug.Log (" unlocked = " + i);
				// Writing 0 makes isPlaneLockStatusInBool fail for this key next time, so each
				// index is reported once.
				UserDefaultsHandler.savePlaneLockStatus (key, 0);
			}
		}

		GameManagerBuildBox gameManagerObject = getGameManagerObject ();
		if (gameManagerObject != null) {
			lastGem = gameManagerObject.currentCurrency;
			lastScore = gameManagerObject.FastScore;
			lastSecondChanceScore = gameManagerObject.SecondChanceScore;
			// lastScoreWithoutGem changes only in rounds where no currency was collected;
			// otherwise it keeps the earlier value.
			if (lastGem == 0)
				lastScoreWithoutGem = gameManagerObject.FastScore;
		}
		return list;
	}

	public int getRoundNum ()
	{
		return roundNum;
	}

	public int getWheelSpinned ()
	{
		return wheelSpinnedNum;
	}

	public void incrementRounds ()
	{
		roundNum++;
	}

	public void incrementWheel ()
	{
		wheelSpinnedNum++;
	}

	/// <summary>
	/// Indices 0–32 and 49–52 are never complete. Indices 33–39 test the high score against 10 to
	/// 300, indices 40–42 test session rounds and indices 43–48 test the progress-bar level. For
	/// example, index 35 with a high score of 120 calls isScoreChallengeComplete(100) and returns
	/// true.
	/// </summary>
	public static bool isChallengeCompletedForCharIndex (int index)
	{
		bool isChallengeCompleted = false;

		switch (index) {
		case 0:
			return false;

		case 1:
			return false;

		case 2:
			return false;

		case 3:
			return false;

		case 4:
			return false;

		case 5:
			return false;

		case 6:
			return false;

		case 7:
			return false;

		case 8:
			return false;

		case 9:
			return false;

		case 10:
			return false;

		case 11:
			return false;

		case 12:
			return false;

		case 13:
			return false;

		case 14:
			return false;

		case 15:
			return false;

		case 16:
			return false;

		case 17:
			return false;

		case 18:
			return false;

		case 19:
			return false;

		case 20:
			return false;

		case 21:
			return false;

		case 22:
			return false;

		case 23:
			return false;

		case 24:
			return false;

		case 25:
			return false;

		case 26:
			return false;

		case 27:
			return false;

		case 28:
			return false;

		case 29:
			return false;

		case 30:
			return false;

		case 31:
			return false;

		case 32:
			return false;

		case 33:
			return isScoreChallengeComplete(10);
	
		case 34:
			return isScoreChallengeComplete(50);

		case 35:
			return isScoreChallengeComplete(100);

		case 36:
			return isScoreChallengeComplete(150);

		case 37:
			return isScoreChallengeComplete(200);

		case 38:
			return isScoreChallengeComplete(250);

		case 39:
			return isScoreChallengeComplete(300);

		case 40:
			return isRoundsInOneSession(10);

		case 41:
			return isRoundsInOneSession(40);

		case 42:
			return isRoundsInOneSession(70);

		case 43:
			return isLevelChallengeComplete(10);

		case 44:
			return isLevelChallengeComplete(20);

		case 45:
			return isLevelChallengeComplete(40);

		case 46:
			return isLevelChallengeComplete(100);

		case 47:
			return isLevelChallengeComplete(150);

		case 48:
			return isLevelChallengeComplete(300);

		case 49:
			return false;

		case 50:
			return false;

		case 51:
			return false;

		case 52:
			return false;

		default:
			// isChallengeCompleted is never changed, so any index outside 0–52 returns false.
			return isChallengeCompleted;
		}
	}

	public static bool isDieExactlyComplete (int scoreLimit)
	{
		GameManagerBuildBox gameManagerObject = getGameManagerObject ();
		// Requires an exact match: a fast score of 51 fails a limit of 50.
		if (gameManagerObject != null && gameManagerObject.FastScore == scoreLimit) {
			return true;
		}
		return false;
	}

	public static bool isGemInOneRoundChallengeComplete (int gemLimit)
	{
		GameManagerBuildBox gameManagerObject = getGameManagerObject ();
		if (gameManagerObject != null && gameManagerObject.currentCurrency >= gemLimit) {
			return true;
		}
		return false;
	}

	public static bool isHighScoreBeaten (int scoreLimit)
	{
		if (UserDefaultsHandler.getHighScoreBeaten () >= scoreLimit) {
			return true;
		}
		return false;
	}

	public static bool isLevelChallengeComplete (int levelLimit)
	{
		if (UserDefaultsHandler.getProgressBarLevel () >= levelLimit) {
			return true;
		}
		return false;
	}

	public static bool isOverAllRoundsChallengeComplete (int roundsPlayedAllLimit)
	{
		if (UserDefaultsHandler.getRoundsPlayed () >= roundsPlayedAllLimit) {
			return true;
		}
		return false;
	}

	public static bool isRoundsInOneSession (int roundLimit)
	{
		if (roundNum >= roundLimit) {
			return true;
		}
		return false;
	}

	public static bool isScoreChallengeComplete (int scoreLimit)
	{
		if (UserDefaultsHandler.getHighScore () >= scoreLimit) {
			return true;
		}
		return false;
	}

	public static bool isScoreWithoutGemComplete (int scoreLimit)
	{
		GameManagerBuildBox gameManagerObject = getGameManagerObject ();
		// Both conditions must hold: the score reaches the limit and no currency was collected
		// this round.
		if (gameManagerObject != null && gameManagerObject.FastScore >= scoreLimit && gameManagerObject.currentCurrency == 0) {
			return true;
		}
		return false;
	}

	public static bool isSecondChanceScoreComplete (int scoreLimit)
	{
		GameManagerBuildBox gameManagerObject = getGameManagerObject ();
		if (gameManagerObject != null && gameManagerObject.SecondChanceScore >= scoreLimit) {
			return true;
		}
		return false;
	}

	public static bool isTotalGemsChallengeComplete (int gemLimit)
	{
		if (PlayerPrefs.GetInt (UserDefaultsHandler.TotalGemsEarned) >= gemLimit)
			return true;
		return false;
	}

	public static bool isTubeUnlocked (int unlockLimit)
	{
		int tubeUnlocked = 0;
		// Indices 0 and 1 are skipped; with six tubes, if tubes 2 and 4 read unlocked, the count
		// is 2.
		for (int i = 2; i < UserDefaultsHandler.TubeTotalNumber; i++) {
			if (!UserDefaultsHandler.isTubeLockStatusInBool (UserDefaultsHandler.TubePrefix + i))
				tubeUnlocked++;
		}
		if (tubeUnlocked >= unlockLimit)
			return true;
		return false;
	}

	public static bool isWheelSpinnedInOneSession (int wheelLimit)
	{
		if (wheelSpinnedNum >= wheelLimit) {
			return true;
		}
		return false;
	}

	private void Start ()
	{ }

	private void Update ()
	{ }

	/// <summary>
	/// Only Awake assigns this, so it is null until the first instance wakes.
	/// </summary>
	public static ChallengeCompletedController Instance {
		get {
			return _instance;
		}
		private set {
			_instance = value;
		}
	}
}
