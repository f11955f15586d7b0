/*
 * Drives a popup that previews a character ball or a tube and shows what it takes to unlock it.
 * showBall and showUnlockBall put a 3D model from Resources under ballParent, while showTube and
 * the unlock queue show a 2D sprite in ballImage, so each path hides or destroys the other's
 * display. The requirement text for a character comes from getChallengeStatusForCharIndex, which
 * picks a challenge kind and limit by index and formats progress from saved prefs or from
 * ChallengeCompletedController. showUnlockBalls fills a queue that okNextUnlock walks one entry
 * per call, until it empties the list and calls closwPopUp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;



public class BallPopUpController : MonoBehaviour
{
    /// <summary>
    /// Parent the loaded character model is attached to; its own transform decides where the model
    /// appears.
    /// </summary>
    public GameObject ballParent;
    /// <summary>
    /// Character model instance now on screen, null before the first load; addCharacter replaces it
    /// and showTube destroys it.
    /// </summary>
    GameObject ball;

    public Text textChallenge;
    public Text textStatus;
    /// <summary>
    /// Queue of character indexes set by showUnlockBalls; okNextUnlock reads it at currentIndex and
    /// clears it once the end is passed.
    /// </summary>
    private List<int> indexesOfBalls;

    /// <summary>
    /// Image object used for 2D sprites (tubes and the unlock queue); it is hidden while a 3D model
    /// shows, and its parent may carry the EMSimpleMotion played in okNextUnlock.
    /// </summary>
    public GameObject ballImage;
    /// <summary>
    /// Position in indexesOfBalls of the entry on screen; showUnlockBalls resets it to 0.
    /// </summary>
    private int currentIndex;



	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Replaces the shown model with the prefab named by index under FBX/Chars, so index has to
    /// match a prefab name in that folder.
    /// </summary>
    void addCharacter(int index){

        if (ball != null)
        {
            // Destroying first keeps at most one model under ballParent.
            Destroy(ball);
        }

        GameObject loadedObject = Resources.Load("FBX/Chars/" + index, typeof(GameObject)) as GameObject;

        ball = Instantiate(loadedObject);
        // Setting parent this way keeps the world position, so the local values below move it to
        // the parent's origin at unit scale with a fixed -90/0/-90 Euler turn.
        ball.transform.parent = ballParent.transform;

        ball.transform.localPosition = new Vector3(0, 0, 0);
        ball.transform.localRotation = Quaternion.Euler(new Vector3(-90, 0, -90));
        ball.transform.localScale = new Vector3(1, 1, 1);
    }

    public void closwPopUp(){
        
    }

    /// <summary>
    /// Maps a character index to its unlock requirement text; for indexes 1 to 32 it also writes
    /// prefs, so it is not read-only, and indexes outside 1 to 48 give an empty string.
    /// </summary>
    public string getChallengeStatusForCharIndex(int index){
        
        switch (index)
        {
            // Indexes 1 to 16 are gem challenges in blocks of four: 2000 for 1-4, 2500 for 5-8,
            // 3000 for 9-12 and 4000 for 13-16, with the index also passed as the player number
            // for the spend key.
            case 1:
                return isGemInOneRoundChallengeComplete(1, 2000); // 2000 Gems in one round
            case 2:
                return isGemInOneRoundChallengeComplete(2, 2000);
            case 3:
                return isGemInOneRoundChallengeComplete(3, 2000);
            case 4:
                return isGemInOneRoundChallengeComplete(4, 2000);
            case 5:
                return isGemInOneRoundChallengeComplete(5, 2500);
            case 6:
                return isGemInOneRoundChallengeComplete(6, 2500);
            case 7:
                return isGemInOneRoundChallengeComplete(7, 2500);
            case 8:
                return isGemInOneRoundChallengeComplete(8, 2500);
            case 9:
                return isGemInOneRoundChallengeComplete(9, 3000);
            case 10:
                return isGemInOneRoundChallengeComplete(10, 3000);
            case 11:
                return isGemInOneRoundChallengeComplete(11, 3000);
            case 12:
                return isGemInOneRoundChallengeComplete(12, 3000);
            case 13:
                return isGemInOneRoundChallengeComplete(13, 4000);
            case 14:
                return isGemInOneRoundChallengeComplete(14, 4000);
            case 15:
                return isGemInOneRoundChallengeComplete(15, 4000);
            case 16:
                return isGemInOneRoundChallengeComplete(16, 4000);


            // Watch Video
            case 17:
                // Indexes 17 to 32 seed a video count (2 for 17-20, 3 for 21-24, 4 for 25-28, 5
                // for 29-32) only when no value is saved yet, so a stored count is never
                // overwritten here.
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 2);

                }
                // The label always shows the initial count, not whatever is currently saved under
                // the key.
                return "视频 2";

            case 18:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 2);

                }
                return "视频 2";
                
            case 19:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 2);

                }
                return "视频 2";
                
            case 20:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 2);

                }
                return "视频 2";

            case 21:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 3);

                }
                return "视频 3";

            case 22:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 3);

                }
                return "视频 3";

            case 23:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 3);

                }
                return "视频 3";

            case 24:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 3);

                }
                return "视频 3";

            case 25:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 4);

                }
                return "视频 4";

            case 26:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 4);

                }
                return "视频 4";

            case 27:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 4);

                }
                return "视频 4";

            case 28:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 4);

                }
                return "视频 4";

            case 29:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 5);

                }
                return "视频 5";

            case 30:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 5);

                }
                return "视频 5";

            case 31:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 5);

                }
                return "视频 5";

            case 32:
                if (!PlayerPrefs.HasKey(UserDefaultsHandler.charWatchVideoNumsPrefix + index))
                {
                    UserDefaultsHandler.SetCharWatchVideoNums(UserDefaultsHandler.charWatchVideoNumsPrefix + index, 5);

                }
                return "视频 5";
            // Indexes 33 to 39 set the saved high score against limits 10 to 300, e.g. a high
            // score of 42 at index 34 gives 42/50.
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
                
            // Indexes 40 to 42 take the round count from ChallengeCompletedController rather than
            // from saved prefs.
            case 40:
                return isRoundsInOneSession(10);

            case 41:
                return isRoundsInOneSession(40);
                
            case 42:
                return isRoundsInOneSession(70);

            // Indexes 43 to 48 show the saved progress bar level against limits 10 to 300.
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

            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Fixed prefix used by the three last-score status methods below.
    /// </summary>
    public string getLastLoaclizedString(){
        return "LAST : ";
    }

    string getLocalizedString(int index){
        return PellalioLocalizedStrings.getBallChallengeText(index);
    }

    /// <summary>
    /// Records currency as the spend amount under charSpendPrefix plus selectedPlayer, then returns
    /// the amount followed by a fixed label, e.g. 2500 for index 5; no completion check is made.
    /// </summary>
    public string isGemInOneRoundChallengeComplete(int selectedPlayer, int currency){
        UserDefaultsHandler.SetCharSpend(UserDefaultsHandler.charSpendPrefix + selectedPlayer, currency);

        return currency + "宝石";
    }

    /// <summary>
    /// This method and the ones through isWheelSpinnedInOneSession return progress as
    /// current/limit, e.g. level 12 against 20 gives 12/20; none of them compares the two values.
    /// </summary>
    public string isHighScoreBeaten(int scoreLimit)
    {
        return UserDefaultsHandler.getHighScoreBeaten() + "/" + scoreLimit;
    }

    public string isLevelChallengeComplete(int levelLimit){
        return UserDefaultsHandler.getProgressBarLevel() + "/" + levelLimit;
    }

    public string isOverAllRoundsChallengeComplete(int roundsPlayedAllLimit)
    {
        return UserDefaultsHandler.getRoundsPlayed() + "/" + roundsPlayedAllLimit;
    }

    public string isRoundsInOneSession(int roundLimit){
        return ChallengeCompletedController.Instance.getRoundNum() + "/" + roundLimit;
    }

    public string isScoreChallengeComplete(int scoreLimit){
        return UserDefaultsHandler.getHighScore() + "/" + scoreLimit;
    }

    /// <summary>
    /// Shows the last round's score after the fixed prefix rather than as a fraction.
    /// </summary>
    public string isScoreInOneRoundChallengeComplete(){
        return getLastLoaclizedString() + ChallengeCompletedController.Instance.getLastScore();
    }

    public string isScoreWithoutGemComplete()
    {
        return getLastLoaclizedString() + ChallengeCompletedController.Instance.getLastScoreWithoutGem();
    }

    public string isSecondChanceScoreInOneRoundChallengeComplete()
    {
        return getLastLoaclizedString() + ChallengeCompletedController.Instance.getLastSecondChanceScore();
    }

    public string isTotalGemsChallengeComplete(int gemLimit)
    {
        // Reads the total straight from PlayerPrefs; a missing key reads as 0.
        return  PlayerPrefs.GetInt(UserDefaultsHandler.TotalGemsEarned) + "/" + gemLimit;
    }

    public string isTubeUnlocked(int unlockLimit)
    {
        int tubesUnlocked = 0;
        // Counts tubes from index 2 up to TubeTotalNumber minus one whose lock status is false, so
        // indexes 0 and 1 never count; with TubeTotalNumber 6, tubes 2 to 5 are checked.
        for (int i = 2; i < UserDefaultsHandler.TubeTotalNumber; i++){
            if(!UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix+i)){
                tubesUnlocked++;
            }
        }
        return tubesUnlocked + "/" + unlockLimit;
    }

    public string isWheelSpinnedInOneSession(int wheelSpinnedLimit)
    {
        return ChallengeCompletedController.Instance.getWheelSpinned() + "/" + wheelSpinnedLimit;
    }


    public void okNextUnlock(){
        // Advances before reading, so the entry showUnlockBalls put up at 0 is not shown again.
        currentIndex ++;
        if(currentIndex<indexesOfBalls.Count){
            GameObject selectedEle = ballImage.transform.parent.gameObject;

            // The motion plays only when the image's parent has an EMSimpleMotion component.
            if (selectedEle.GetComponent<EMSimpleMotion>() != null)
            {
                selectedEle.GetComponent<EMSimpleMotion>().PlayMotion();
            }

            // The sprite file number is one above the queued index, while the challenge text uses
            // the index itself, as showBall and showUnlockBalls do.
            Sprite sprite = Resources.Load("CharSprite/Ball" + (indexesOfBalls[currentIndex] + 1), typeof(Sprite)) as Sprite;

            ballImage.GetComponent<Image>().sprite = sprite;
            textChallenge.text = getLocalizedString(indexesOfBalls[currentIndex]);

        } else {
            // Past the last entry the queue is emptied before the close hook runs.
            indexesOfBalls.Clear();
            closwPopUp();
        }
    }

    /// <summary>
    /// Shows a character as a 3D model with its challenge text and current status; the 2D image is
    /// hidden so only the model is visible.
    /// </summary>
    public void showBall(int index){
        ballImage.SetActive(false);
        addCharacter(index);

        textChallenge.text = getLocalizedString(index);
        textStatus.text = getChallengeStatusForCharIndex(index);
    }

    /// <summary>
    /// Shows a tube as a sprite, removing any character model so the two displays do not overlap.
    /// </summary>
    public void showTube(int index){
        if (ball != null)
        {
            Destroy(ball);
        }

        ballImage.SetActive(true);
        // Sprite files are numbered one above the tube index, e.g. index 2 loads back3.
        Sprite sprite = Resources.Load("backguand/back" + (index+1), typeof(Sprite)) as Sprite;
        ballImage.GetComponent<Image>().sprite = sprite;
        textStatus.text = string.Empty;

        // Progress is current gems over the tube's price, e.g. 350 gems against a 500 price gives
        // 350/500; it goes into textChallenge while textStatus stays empty.
        string gemStatus = UserDefaultsHandler.getGems() + "/" + UserDefaultsHandler.getTubePriceForIndex(index);
        textChallenge.text = gemStatus;

    }

    /// <summary>
    /// Like showBall, but the status line is left empty.
    /// </summary>
    public void showUnlockBall(int index){
        ballImage.SetActive(false);
        addCharacter(index);

        textChallenge.text = getLocalizedString(index);
        textStatus.text = string.Empty;
    }

    /// <summary>
    /// Shows the first ball in the list; okNextUnlock steps through the rest and empties the list
    /// at the end. The list is kept by reference, not copied.
    /// </summary>
    public void showUnlockBalls(List<int> indexes){
        indexesOfBalls = indexes;
        // An empty list leaves the texts untouched and does not activate the popup.
        if (indexesOfBalls.Count > 0){
            gameObject.SetActive(true);
            currentIndex = 0;
            // The first entry's sprite comes from this folder with the index as-is, while later
            // entries in okNextUnlock load from CharSprite with the index plus one.
            Sprite sprite = Resources.Load("UGUI Maker/sphere/" + indexesOfBalls[currentIndex], typeof(Sprite)) as Sprite;
            ballImage.GetComponent<Image>().sprite = sprite;
            textChallenge.text = getLocalizedString(indexesOfBalls[currentIndex]);
            textStatus.text = string.Empty;
        }
    }
}
