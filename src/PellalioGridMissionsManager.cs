/*
 * Runs a mission-selection screen with three difficulty tabs, each showing a scrolling list of
 * mission items whose completed or not-completed look comes from PlayerPrefs. Start marks every
 * mission slot unlocked through UserDefaultsHandler and refreshes all three lists. It also shows a
 * gem-awarding pop-up when the game state flags a finished mission, and displays the gem total.
 * Turning on a tab calls setMissionsUi, which hides the other two lists and refreshes the chosen
 * one. Clicking an unlocked item writes the difficulty, mission mode and mission number into
 * PellalioGameState and loads the game scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class PellalioGridMissionsManager : MonoBehaviour {

	public GameObject progressBar;
	public GameObject btnEasy;
	public GameObject btnMedium;
	public GameObject btnHard;
	public Transform easyScroll;
	public Transform mediumScroll;
	public Transform hardScroll;
	public Transform easyMission;
	public Transform mediumMission;
	public Transform hardMission;
	public Color LockCol;
	public Color CompleteCol;
	public Color InCompleteCol;
	public Color WatchAVideoCol;
	/// <summary>
	/// Difficulty whose list the ad callbacks unlock and refresh; nothing in this class assigns it,
	/// so it keeps the enum's default value.
	/// </summary>
	MissionGenericController.MissionDifficulty difficultyWatchAVideo;
	public GameObject popUpMissionComplete;
	public Text textMissionCompleted;
	public Text textGemsMissionCompleted;
	public Text textTotalGems;
	/// <summary>
	/// Per-difficulty slot index that the ad-dismissed callback unlocks; each starts at slot 1, the
	/// second item, and setNextWatchVideoIndex overwrites them.
	/// </summary>
	int easyVideoIndex = 1;
	int mediumVideoIndex = 1;
	int hardVideoIndex = 1;

	#region "PlayerPrefs"
	string getCompletePrefix(MissionGenericController.MissionDifficulty difficulty) {
		return UserDefaultsHandler.getCompletePrefix (difficulty);
	}
	/// <summary>
	/// Turns a list's tag into a difficulty; any tag other than the three shown falls back to EASY,
	/// as getScrollViewName does in the other direction.
	/// </summary>
	MissionGenericController.MissionDifficulty getDifficulty(string scrollViewName) {
		switch (scrollViewName) {
		case "EasyMission":
			return MissionGenericController.MissionDifficulty.EASY;
		case "MediumMission":
			return MissionGenericController.MissionDifficulty.MEDIUM;
		case "HardMission":
			return MissionGenericController.MissionDifficulty.HIGH;
		}
		return  MissionGenericController.MissionDifficulty.EASY;
	}

	string getLockPrefix(MissionGenericController.MissionDifficulty difficulty){
		return UserDefaultsHandler.getLockPrefix (difficulty);
	}
	/// <summary>
	/// Gem reward for finishing one mission: 50, 100 or 150 by difficulty, and 0 for any other enum
	/// value.
	/// </summary>
	int getMissionCompletedGems(MissionGenericController.MissionDifficulty difficulty){
		switch (difficulty) {
		case MissionGenericController.MissionDifficulty.EASY:
			return 50;
		case MissionGenericController.MissionDifficulty.MEDIUM:
			return 100;
		case MissionGenericController.MissionDifficulty.HIGH:
			return 150;
		}
		return 0;
	}
	string getMissionName(MissionGenericController.MissionDifficulty difficulty){
		return UserDefaultsHandler.getMissionName (difficulty);
	}
	string getScrollViewName(MissionGenericController.MissionDifficulty difficulty){
		switch (difficulty) {
		case MissionGenericController.MissionDifficulty.EASY:
			return "EasyMission";
		case MissionGenericController.MissionDifficulty.MEDIUM:
			return "MediumMission";
		case MissionGenericController.MissionDifficulty.HIGH:
			return "HardMission";
		}
		return  "EasyMission";
	}

	int getWatchVideoIndex(MissionGenericController.MissionDifficulty difficulty){
		switch (difficulty) {
		case MissionGenericController.MissionDifficulty.EASY:
			return easyVideoIndex;
		case MissionGenericController.MissionDifficulty.MEDIUM:
			return mediumVideoIndex;
		case MissionGenericController.MissionDifficulty.HIGH:
			return hardVideoIndex;
		}
		return easyVideoIndex;
	}
		
	/// <summary>
	/// A missing key counts as not completed; only a stored 1 counts as completed.
	/// </summary>
	bool isCompleteStatusInBool(string key){
		if (!PlayerPrefs.HasKey(key)) {
			return false;
		} else {
			return PlayerPrefs.GetInt(key) == 1;
		}
	}
	/// <summary>
	/// Unlike the completion check, a missing key counts as locked, so a slot is playable only
	/// after a value other than 1 has been saved for it.
	/// </summary>
	bool isLockStatusInBool(string key){
		if (!PlayerPrefs.HasKey (key)) {
			return true;
		} else {
			return PlayerPrefs.GetInt (key) == 1;
		}
	}
	#endregion
	void OnDisable () {
	}
	public void oneMissionClicked(GameObject obj){ 
		// The difficulty comes from the tag on the item's parent, and the slot comes from the
		// item's position among its siblings. For example, the third item under "MediumMission"
		// gives slot 2, lock key prefix+"2" and mission number 3.
		string name = obj.transform.parent.gameObject.tag;
		int buttonIndex = obj.transform.GetSiblingIndex ();
		MissionGenericController.MissionDifficulty difficulty = getDifficulty (name);
		string keyLock = getLockPrefix (difficulty);

		// The click sound plays even when the slot turns out to be locked.
		SoundManager.Instance.PlaySound (SoundManager.Instance.soundButton, true, 1f);
		if (!isLockStatusInBool (keyLock + buttonIndex)) {
			int num = buttonIndex + 1;
			PellalioGameState.Instance.setMissionDifficulty (difficulty);
			PellalioGameState.Instance.setGameMode (GameManagerBuildBox.GameMode.MISSION);
			PellalioGameState.Instance.setMissionNum (num);
			PellalioGameState.Instance.setCanOneMoreLife (true);
			PellalioGameState.Instance.setCurrentMission ();
			ScenePlayer.sceneBasicGame ();
		}
	}

	void OnEnable () {
	}

	public void OnInterstialAdDissmissed() {
		// Saving 0 under lock prefix plus the watch index unlocks that slot, and the list is then
		// redrawn.
		UserDefaultsHandler.savePlaneLockStatus (getLockPrefix(difficultyWatchAVideo) + getWatchVideoIndex (difficultyWatchAVideo), 0);
		setAllMissionStatus (difficultyWatchAVideo);
	}

	public void OnInterstialAdLoaded(){
		setAllMissionStatus (difficultyWatchAVideo);
	}
	Transform getScrollContentTran(MissionGenericController.MissionDifficulty missionDifficulty){
		switch (missionDifficulty) {
		case MissionGenericController.MissionDifficulty.EASY:
			return easyMission;
		case MissionGenericController.MissionDifficulty.MEDIUM:
			return mediumMission;
		case MissionGenericController.MissionDifficulty.HIGH:
			return hardMission;
		}
		return easyMission;
	}
	/// <summary>
	/// Each list item must have its completed view at child 0 and its not-completed view at child
	/// 1, each with a Text at its own child 0. Both labels get the one-based number i+1. Both views
	/// are hidden first, and then exactly one is shown according to the completion key for slot i.
	/// </summary>
	void setAllMissionStatus(MissionGenericController.MissionDifficulty difficulty){
		GameObject missionScrollViewContent = getScrollContentTran (difficulty).gameObject;
		int watchAVideo = getWatchVideoIndex (difficulty);
		string keyLock = getLockPrefix (difficulty);
		string keyComplete = getCompletePrefix (difficulty);
		for (int i = 0; i < missionScrollViewContent.transform.childCount; i++) { 
			GameObject missionScrollViewClild = missionScrollViewContent.transform.GetChild (i).gameObject;
			GameObject missionItemComplete = missionScrollViewClild.transform.GetChild (0).gameObject;
			GameObject missionItemInComplete = missionScrollViewClild.transform.GetChild (1).gameObject;
			GameObject missionInCompleteTextObj = missionItemComplete.transform.GetChild (0).gameObject;
			GameObject missionCompleteTextObj = missionItemInComplete.transform.GetChild (0).gameObject;

			missionItemComplete.SetActive (false);
			missionItemInComplete.SetActive (false);
			missionInCompleteTextObj.GetComponent<Text> ().text = "" + (i+1);
			missionCompleteTextObj.GetComponent<Text> ().text = "" + (i+1);
			if (isCompleteStatusInBool (keyComplete + i)) {
				missionItemComplete.SetActive (true);
			} else {
				missionItemInComplete.SetActive (true);
			}
		}
		// The progress text is recounted over all difficulties on every refresh, not just the one
		// shown.
		setProgressBar ();
	}
	/// <summary>
	/// Acts only when the toggle for the given index is on, so the same handler firing for a toggle
	/// being turned off does nothing. The index is cast straight to the enum, so 0, 1 and 2 must
	/// line up with EASY, MEDIUM and HIGH.
	/// </summary>
	public void setMissionsUi(int difficultyInt){ 
		if (btnEasy.GetComponent<Toggle>().isOn && difficultyInt == 0) {
			mediumScroll.gameObject.SetActive (false);
			hardScroll.gameObject.SetActive (false);
			// The list is refreshed before its scroll view is made visible.
			setAllMissionStatus ((MissionGenericController.MissionDifficulty)difficultyInt);
			easyScroll.gameObject.SetActive(true);
		} else if (btnMedium.GetComponent<Toggle>().isOn && difficultyInt == 1) {
			easyScroll.gameObject.SetActive (false);
			hardScroll.gameObject.SetActive (false);
			setAllMissionStatus ((MissionGenericController.MissionDifficulty) difficultyInt);
			mediumScroll.gameObject.SetActive (true);
		} else if (btnHard.GetComponent<Toggle>().isOn && difficultyInt == 2) {
			easyScroll.gameObject.SetActive (false);
			mediumScroll.gameObject.SetActive (false);
			setAllMissionStatus ((MissionGenericController.MissionDifficulty) difficultyInt);
			hardScroll.gameObject.SetActive (true);
		}

	}
	void setNextWatchVideoIndex(MissionGenericController.MissionDifficulty difficulty, int index){
		switch (difficulty) {
		case MissionGenericController.MissionDifficulty.EASY:
			easyVideoIndex = index;
			break;
		case MissionGenericController.MissionDifficulty.MEDIUM:
			mediumVideoIndex = index;
			break;
		case MissionGenericController.MissionDifficulty.HIGH:
			hardVideoIndex = index;
			break;
		}
	}
	/// <summary>
	/// Counts completed keys for slots 0 to MissionTotalNumber-1 in every difficulty and shows them
	/// against three times that total. For example, with 10 missions per difficulty, 4 easy and 2
	/// medium completions show "6/30".
	/// </summary>
	void setProgressBar(){
		int completeCount = 0;
		for (int i = 0; i < UserDefaultsHandler.MissionTotalNumber; i++) {
			if (isCompleteStatusInBool (getCompletePrefix(MissionGenericController.MissionDifficulty.EASY)+ i)) {
				completeCount++;
			}
			if (isCompleteStatusInBool (getCompletePrefix(MissionGenericController.MissionDifficulty.MEDIUM)+ i)) {
				completeCount++;
			}
			if (isCompleteStatusInBool (getCompletePrefix(MissionGenericController.MissionDifficulty.HIGH)+ i)) {
				completeCount++;
			}
		}
		progressBar.GetComponent<Text>().text = completeCount + "/" + (UserDefaultsHandler.MissionTotalNumber * 3);
	}
	/// <summary>
	/// Replays the click on the tab button matching the difficulty stored in the game state; other
	/// values do nothing.
	/// </summary>
	void setStartButtonClick ()  {
		switch (PellalioGameState.Instance.getMissionDifficult ()) {
		case  MissionGenericController.MissionDifficulty.EASY:
			btnEasy.GetComponent<Button> ().onClick.Invoke ();
			break;
		case  MissionGenericController.MissionDifficulty.MEDIUM:
			btnMedium.GetComponent<Button> ().onClick.Invoke ();
			break;
		case  MissionGenericController.MissionDifficulty.HIGH:
			btnHard.GetComponent<Button> ().onClick.Invoke ();
			break;
		}
	}


	/// <summary>
	/// Resets a tab label to black; setTextPressed turns it green.
	/// </summary>
	public void setTextNotPressed (GameObject textObj ){
		textObj.GetComponent<Text>().color = Color.black;
	}

	public void setTextPressed ( GameObject textObj ) {
		textObj.GetComponent<Text> ().color = Color.green;
	}

	/// <summary>
	/// Leaves mission mode, so the game scene starts a normal run.
	/// </summary>
	public void showGameScene() {
		PellalioGameState.Instance.setGameMode(GameManagerBuildBox.GameMode.NORMAL);
		ScenePlayer.sceneBasicGame();
	}

	/// <summary>
	/// Awards gems only while the game state's completion flag is set. The text reads like
	/// "&lt;name&gt; MISSION 3 COMPLETED". The pop-up's first child is animated open through its
	/// EMOpenCloseMotion.
	/// </summary>
	void showMissionCompletedPopUp() {
		if (PellalioGameState.Instance.getMissionCompleted ()) {
			popUpMissionComplete.SetActive (true);
			popUpMissionComplete.transform.GetChild (0).gameObject.GetComponent<EMOpenCloseMotion> ().Open (false);
			int gems = getMissionCompletedGems (PellalioGameState.Instance.getMissionDifficult ());
			textMissionCompleted.text = getMissionName(PellalioGameState.Instance.getMissionDifficult ()) + " MISSION " + PellalioGameState.Instance.getMissionNum () + " COMPLETED";
			textGemsMissionCompleted.text = "" + gems;
			UserDefaultsHandler.addGems (gems);
		}
		// The flag is cleared whether or not the pop-up was shown, so coming back to this screen
		// again cannot award the same gems twice.
		PellalioGameState.Instance.setMissionCompleted (false);
	}
	// Use this for initialization
	void Start () {
		// The easy tab is selected by default. All three lists are drawn here, before the unlock
		// writes below, which is fine because drawing reads only the completion keys.
		easyScroll.gameObject.SetActive (true);
		btnEasy.GetComponent<Toggle>().isOn = true;
		setAllMissionStatus (MissionGenericController.MissionDifficulty.EASY);
		setAllMissionStatus (MissionGenericController.MissionDifficulty.MEDIUM);
		setAllMissionStatus (MissionGenericController.MissionDifficulty.HIGH);
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_EasyLockPrefix + 0, 0);
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_MediumLockPrefix + 0, 0);
		UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_HardLockPrefix + 0, 0);

		// Writes 0 for every slot in every difficulty, so each mission is unlocked each time the
		// screen starts.
		for (int i = 0; i < UserDefaultsHandler.MissionTotalNumber; i++) {
			UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_EasyLockPrefix + i, 0);
			UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_MediumLockPrefix + i, 0);
			UserDefaultsHandler.savePlaneLockStatus (UserDefaultsHandler.M_HardLockPrefix + i, 0);

		}
		showMissionCompletedPopUp ();
		// The total is read after showMissionCompletedPopUp, so it already includes any gems just
		// awarded.
		textTotalGems.text = "" + UserDefaultsHandler.getGems ();
		PellalioGameState.Instance.setCanOneMoreLife (true);
	}

	// Update is called once per frame
	void Update () {
	}
}
