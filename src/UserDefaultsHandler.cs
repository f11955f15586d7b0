/*
 * Static layer over PlayerPrefs for the game's saved state. Public string fields name the storage
 * keys, and paired get and save methods read and write integers under them, with counters, cyclers
 * and one-shot flags built on top. Getters fall back to PlayerPrefs' zero default unless they
 * check HasKey first, and several of those return 1 instead. Flags, locks and taps are stored as 1
 * or 0. Callers build the character, tube and mission keys from the prefix fields.
 */
using UnityEngine;
using System;

public class UserDefaultsHandler : MonoBehaviour
{
    /// <summary>
    /// Each value here is a storage key. Changing one leaves data saved under the old key unread by
    /// these methods.
    /// </summary>
    public static string Sound = "Sound";
    public static string IAP_Purchased = "IAP_Purchased";
    public static string HighScore = "HighScore";
    public static string Gems = "Gems4";
    public static string PlayerSelected = "PlayerSelected";
    public static string ProgressBarPercentage = "ProgressBarPercentage";
    public static string ProgressBarLevel = "ProgressBarLevel3";
    public static string GamePlayId = "GamePlayId";
    public static string unlockAllCharacters = "unlockAllCharacters";
    public static string Score = "Score";
    public static string RatingPop = "RatingPop";
    public static string PlaneWheelGift = "PlaneWheelGift";
    public static string CurrenyMultiplier = "CurrencyMultiplier";
    public static string CurrenyMultiplierRound = "CurrencyMultiplierRound";
    public static string LevelBooster = "LevelBooster";
    public static string CharPrefix = "CubeTo";
    public static string CharTappedPrefix = "CubeTapped";
    /// <summary>
    /// The character price and the three total counts are plain numbers, not keys. Of these, only
    /// TubeTotalNumber is used in this class, as the upper bound of the tube scan.
    /// </summary>
    public static int CharPrice = 500;
    public static int CharTotalNumber = 48;
    public static int TubeTotalNumber = 20;
    public static int MissionTotalNumber = 15;
    public static string RoundsPlayed = "RoundsPlayedVoodo";
    public static string LastGameConfig = "LastGameConfigCount";
    public static string LastTubematCount = "LastTubematCount";
    public static string DayMode = "DayMode";
    public static string GameVersionType = "GameVersionType";
    public static string GameLaunchedFirst = "GameLaunchedFirst";
    public static string GameLaunchedFirstMixPanel = "GameLaunchedFirstMixPanel";
    public static string OneMoreLife = "OneMoreLife";
    public static string OneMoreLifeOldScore = "OneMoreLifeOldScore";
    public static string GameMode = "GameMode";
    public static string WheelSpinsNum = "WheelSpinsNum";
    public static string GemsSpend = "GemsSpend";
    public static string TubePrefix = "GameTube";
    public static string SelectedTube = "SelectedTube";
    public static string HighScoreBeaten = "HighScoreBeaten";
    public static string AB_TEST_5 = "AB_TEST_5";
    public static string TotalGemsEarned = "TotalGemsEarned";


    /// <summary>
    /// Mission lock and completion prefixes, returned per difficulty by getLockPrefix and
    /// getCompletePrefix.
    /// </summary>
    public static string M_EasyLockPrefix = "MissionEasyLock";
    public static string M_MediumLockPrefix = "MissionMediumLock";
    public static string M_HardLockPrefix = "MissionHardLock";
    public static string M_EasyCompletePrefix = "MissionEasyComplete";
    public static string M_MediumCompletePrefix = "MissionMediumComplete";
    public static string M_HardCompletePrefix = "MissionHardComplete";

    public static string isCharRandomSelector = "isCharRandomSelector";
    public static string isVortexRandomSelector = "isVortexRandomSelector";

    /// <summary>
    /// Prefixes for per-character keys. The Set and Get methods near the end take the full key from
    /// the caller, while everyDayNotePrefix and soundOnOffPrefix are used directly as keys.
    /// </summary>
    public static string charSpendPrefix = "CharSpend";
    public static string charWatchVideoNumsPrefix = "CharWatachVideoNum";
    public static string everyDayNotePrefix = "EveryDayNote";
    public static string soundOnOffPrefix = "SoundOnOff";
    // Use this for initialization

    void Start()
    {

    }

    /// <summary>
    /// Adds gems to the balance, where a negative amount spends them, and for non-negative amounts
    /// also grows the lifetime total. If the total key does not exist yet, it is seeded with the
    /// new balance, which already includes earlier gems: a balance of 100 plus 50 gives both Gems
    /// and TotalGemsEarned 150.
    /// </summary>
    public static void addGems(int gems)
    {
        PlayerPrefs.SetInt(Gems, gems + getGems());
        if (gems >= 0)
        {
            if (PlayerPrefs.HasKey(TotalGemsEarned))
            {
                PlayerPrefs.SetInt(TotalGemsEarned, gems + PlayerPrefs.GetInt(TotalGemsEarned));
            }
            else
            {
                PlayerPrefs.SetInt(TotalGemsEarned, getGems());
            }
        }
    }

    /// <summary>
    /// Any difficulty other than EASY, MEDIUM or HIGH falls back to the easy prefix.
    /// </summary>
    public static string getCompletePrefix(MissionGenericController.MissionDifficulty difficulty)
    {
        if (difficulty == MissionGenericController.MissionDifficulty.EASY)
        {
            return M_EasyCompletePrefix;
        }
        else if (difficulty == MissionGenericController.MissionDifficulty.MEDIUM)
        {
            return M_MediumCompletePrefix;
        }
        else if (difficulty == MissionGenericController.MissionDifficulty.HIGH)
        {
            return M_HardCompletePrefix;
        }
        return M_EasyCompletePrefix;
    }

    /// <summary>
    /// Defaults to a multiplier of 1 when nothing was saved, unlike getCurrencyMultiRound, which
    /// returns 0.
    /// </summary>
    public static int getCurrencyMulti()
    {
        if (PlayerPrefs.HasKey(CurrenyMultiplier))
        {
            return PlayerPrefs.GetInt(CurrenyMultiplier);
        }
        else
        {
            return 1;
        }
    }

    public static int getCurrencyMultiRound()
    {
        return PlayerPrefs.GetInt(CurrenyMultiplierRound);
    }

    public static string getFacebookUrl()
    {
        return "https://www.facebook.com/examplestudio/";
    }

    public static int getGameMode()
    {
        return PlayerPrefs.GetInt(GameMode);
    }

    /// <summary>
    /// Round-robin over config indexes 0 to totalGameConfigCount minus 1, saving each result. With
    /// a count of 3, successive calls return 0, 1, 2, 0, and the very first call, with no saved
    /// key, returns 0.
    /// </summary>
    public static int getGamePlayConfigNumber(int totalGameConfigCount)
    {
        int gameConfig = 0;
        if (PlayerPrefs.HasKey(LastGameConfig))
        {
            gameConfig = PlayerPrefs.GetInt(LastGameConfig) + 1;
            if (gameConfig >= totalGameConfigCount)
            {
                gameConfig = 0;
            }
        }
        PlayerPrefs.SetInt(LastGameConfig, gameConfig);
        Debug.Log("lastGameConfig  " + gameConfig);
        return gameConfig;
    }

    public static int getGamePlayId()
    {
        return PlayerPrefs.GetInt(GamePlayId);
    }

    public static int getGameVersion()
    {
        return PlayerPrefs.GetInt(GameVersionType);
    }

    public static int getGems()
    {
        return PlayerPrefs.GetInt(Gems);
    }

    public static int getGemsSpend()
    {
        int GemSpend = 0;
        if (PlayerPrefs.HasKey(GemsSpend))
        {
            GemSpend = PlayerPrefs.GetInt(GemsSpend);
        }
        return GemSpend;
    }

    public static int getHighScore()
    {
        return PlayerPrefs.GetInt(HighScore);
    }
    public static int getHighScoreBeaten()
    {
        int score = 0;
        if (PlayerPrefs.HasKey(HighScoreBeaten))
        {
            score = PlayerPrefs.GetInt(HighScoreBeaten);
        }
        return score;
    }

    /// <summary>
    /// Returns 1 when no booster has been saved.
    /// </summary>
    public static int getLevelBooster()
    {
        if (PlayerPrefs.HasKey(LevelBooster))
        {
            return PlayerPrefs.GetInt(LevelBooster);
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Same mapping and fallback as getCompletePrefix, but for the lock prefixes.
    /// </summary>
    public static string getLockPrefix(MissionGenericController.MissionDifficulty difficulty)
    {
        if (difficulty == MissionGenericController.MissionDifficulty.EASY)
        {
            return M_EasyLockPrefix;
        }
        else if (difficulty == MissionGenericController.MissionDifficulty.MEDIUM)
        {
            return M_MediumLockPrefix;
        }
        else if (difficulty == MissionGenericController.MissionDifficulty.HIGH)
        {
            return M_HardLockPrefix;
        }
        return M_EasyLockPrefix;
    }

    /// <summary>
    /// Display name per difficulty: HIGH is labelled "HARD", and any other value gives an empty
    /// string.
    /// </summary>
    public static string getMissionName(MissionGenericController.MissionDifficulty difficulty)
    {
        if (difficulty == MissionGenericController.MissionDifficulty.EASY)
        {
            return "EASY";
        }
        else if (difficulty == MissionGenericController.MissionDifficulty.MEDIUM)
        {
            return "MEDIUM";
        }
        else if (difficulty == MissionGenericController.MissionDifficulty.HIGH)
        {
            return "HARD";
        }
        return string.Empty;
    }

    public static int getOneMoreLifeOldScore()
    {
        return PlayerPrefs.GetInt(OneMoreLifeOldScore);
    }

    /// <summary>
    /// An absent key reads as 1, the same value that isPlaneLockStatusInBool reports as true.
    /// </summary>
    public static int getPlaneLockStatus(string planeKey)
    {
        if (PlayerPrefs.HasKey(planeKey))
        {
            return PlayerPrefs.GetInt(planeKey);
        }
        else
        {
            return 1;
        }
    }

    public static int getProgressBarLevel()
    {
        return PlayerPrefs.GetInt(ProgressBarLevel);
    }

    public static int getProgressBarPercentage()
    {
        return PlayerPrefs.GetInt(ProgressBarPercentage);
    }

    public static int getRoundsPlayed()
    {
        return PlayerPrefs.GetInt(RoundsPlayed);
    }

    public static int getScore()
    {
        return PlayerPrefs.GetInt(Score);
    }

    /// <summary>
    /// The selected character defaults to 1, while getSelectedTube defaults to 0.
    /// </summary>
    public static int getSelectedPlayer()
    {
        if (PlayerPrefs.HasKey(PlayerSelected))
        {
            return PlayerPrefs.GetInt(PlayerSelected);
        }
        else
        {
            return 1;
        }
    }

    public static int getSelectedTube()
    {
        if (PlayerPrefs.HasKey(SelectedTube))
        {
            return PlayerPrefs.GetInt(SelectedTube);
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Only a stored 1 counts as on. A missing key reads 0, so sound stays off until
    /// saveSound(true) is called.
    /// </summary>
    public static bool getSound()
    {
        int sound = PlayerPrefs.GetInt(Sound);
        bool bSound = false;
        if (sound == 1)
        {
            bSound = true;
        }
        return bSound;
    }

    /// <summary>
    /// Like getGamePlayConfigNumber but one-based: it cycles 1 to totalTubeMatsCount, so a count of
    /// 3 gives 1, 2, 3, 1, and the first call returns 1.
    /// </summary>
    public static int getTubeMatNumber(int totalTubeMatsCount)
    {
        int tubeMatCount = 1;
        if (PlayerPrefs.HasKey(LastTubematCount))
        {
            tubeMatCount = PlayerPrefs.GetInt(LastTubematCount) + 1;
            // Comparing against count plus one lets the last mat, totalTubeMatsCount itself, be
            // returned before the wrap.
            if (tubeMatCount >= totalTubeMatsCount + 1)
            {
                tubeMatCount = 1;
            }
        }
        PlayerPrefs.SetInt(LastTubematCount, tubeMatCount);
        Debug.Log("lastTubeMat  " + tubeMatCount);
        return tubeMatCount;
    }

    /// <summary>
    /// Tubes at index 9 and above cost 3000 gems; lower indexes cost 2000.
    /// </summary>
    public static int getTubePriceForIndex(int index)
    {
        if (index >= 9)
        {
            return 3000;
        }
        return 2000;
    }

    public static int getWheelsSpined()
    {
        int wheelSpin = 0;
        if (PlayerPrefs.HasKey(WheelSpinsNum))
        {
            wheelSpin = PlayerPrefs.GetInt(WheelSpinsNum);
        }
        return wheelSpin;
    }

    /// <summary>
    /// Removes every "0x" and "#" anywhere in the string, then reads hex pairs as red, green and
    /// blue. An eighth digit sets alpha from the fourth pair; otherwise alpha is 255, so "#FF8000"
    /// gives (255, 128, 0, 255). Fewer than six digits throws from Substring, and non-hex
    /// characters throw from byte.Parse.
    /// </summary>
    public static Color hexToColor(string hex)
    {
        hex = hex.Replace("0x", string.Empty);
        hex = hex.Replace("#", string.Empty);
        byte a = 255;
        byte r = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
        byte g = byte.Parse(hex.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
        byte b = byte.Parse(hex.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
        if (hex.Length == 8)
        {
            a = byte.Parse(hex.Substring(6, 2), System.Globalization.NumberStyles.HexNumber);
        }
        return new Color32(r, g, b, a);
    }

    /// <summary>
    /// Only a stored 1 counts as purchased, and saveIAPPurchased writes exactly that.
    /// </summary>
    public static bool isAnyIAP_Purchased()
    {
        int count = PlayerPrefs.GetInt(IAP_Purchased);
        if (count == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Scans tube keys from index 2 up to TubeTotalNumber and returns true at the first tube that
    /// is locked and costs no more than the current gem balance. For example, with 2500 gems a
    /// locked tube 2, priced 2000, is enough.
    /// </summary>
    public static bool isAnyTubeUnlockAble()
    {
        for (int i = 2; i <= TubeTotalNumber; i++)
        {
            string tubeKey = TubePrefix + i;
            if (isTubeLockStatusInBool(tubeKey))
            {
                if (getTubePriceForIndex(i) <= getGems())
                {
                    return true;
                }
            }
        }
        return false;
    }

    public static bool isAskForRatingPopUp()
    {
        int question = PlayerPrefs.GetInt(RatingPop);
        if (question == 1)
        {
            return true;
        }
        return false;
    }

    public static bool isCharRandom()
    {
        if (PlayerPrefs.HasKey(isCharRandomSelector))
        {
            if (PlayerPrefs.GetInt(isCharRandomSelector) == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A missing DayMode key means day; a stored 1 means night, and any other value means day.
    /// </summary>
    public static bool isDay()
    {
        if (PlayerPrefs.HasKey(DayMode))
        {
            if (PlayerPrefs.GetInt(DayMode) == 1)
            {
                return false;
            }

        }
        return true;
    }

    /// <summary>
    /// Reading this flag also sets it: the first call returns true and stores 1, and later calls
    /// return false. A stored value other than 1 counts as a first launch again.
    /// </summary>
    public static bool isGameLaunchedFirst()
    {
        if (PlayerPrefs.HasKey(GameLaunchedFirst))
        {
            if (PlayerPrefs.GetInt(GameLaunchedFirst) == 1)
            {
                return false;
            }
            else
            {
                PlayerPrefs.SetInt(GameLaunchedFirst, 1);
                return true;
            }

        }
        else
        {
            PlayerPrefs.SetInt(GameLaunchedFirst, 1);
        }
        return true;
    }

    /// <summary>
    /// Same one-time behaviour as isGameLaunchedFirst but under its own key, so the two flags are
    /// used up independently.
    /// </summary>
    public static bool isGameLaunchedFirstMixPanel()
    {
        if (PlayerPrefs.HasKey(GameLaunchedFirstMixPanel))
        {
            if (PlayerPrefs.GetInt(GameLaunchedFirstMixPanel) == 1)
            {
                return false;
            }
            else
            {
                PlayerPrefs.SetInt(GameLaunchedFirstMixPanel, 1);
                return true;
            }

        }
        else
        {
            PlayerPrefs.SetInt(GameLaunchedFirstMixPanel, 1);
            return true;
        }
    }

    /// <summary>
    /// Uses up the flag: a stored 1 is reset to 0 before returning true, so each saveOneMoreLife
    /// grants exactly one true result.
    /// </summary>
    public static bool isOneMoreLife()
    {
        if (PlayerPrefs.HasKey(OneMoreLife))
        {
            if (PlayerPrefs.GetInt(OneMoreLife) == 1)
            {
                PlayerPrefs.SetInt(OneMoreLife, 0);
                return true;
            }
            else
            {
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// A missing key counts as true, and only a stored value other than 1 gives false.
    /// </summary>
    public static bool isPlaneLockStatusInBool(string planeKey)
    {
        if (!PlayerPrefs.HasKey(planeKey))
        {
            return true;
        }
        else if (PlayerPrefs.GetInt(planeKey) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Opposite default from the lock check: a missing key means not tapped.
    /// </summary>
    public static bool isPlaneTappedInBool(string planeKey)
    {
        if (!PlayerPrefs.HasKey(planeKey))
        {
            return false;
        }
        else if (PlayerPrefs.GetInt(planeKey) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool isPlaneWheelGifted()
    {
        if (PlayerPrefs.GetInt(PlaneWheelGift) == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Same rule as isPlaneLockStatusInBool, applied by isAnyTubeUnlockAble to tube keys.
    /// </summary>
    public static bool isTubeLockStatusInBool(string tubeKey)
    {
        if (!PlayerPrefs.HasKey(tubeKey))
        {
            return true;
        }
        else if (PlayerPrefs.GetInt(tubeKey) == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public static bool isUnlockAllCharacters()
    {
        if (PlayerPrefs.GetInt(unlockAllCharacters) == 1)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Random vortex selection is on only when the key exists and holds 1.
    /// </summary>
    public static bool isVortexRandom()
    {
        if (PlayerPrefs.HasKey(isVortexRandomSelector))
        {
            if (PlayerPrefs.GetInt(isVortexRandomSelector) == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Stored as 1 or 0 so that isAskForRatingPopUp can test for 1.
    /// </summary>
    public static void saveAskForRatingPopUp(bool isAsk)
    {
        if (isAsk)
        {
            PlayerPrefs.SetInt(RatingPop, 1);
        }
        else
        {
            PlayerPrefs.SetInt(RatingPop, 0);
        }
    }

    public static void saveCharSelected(int selectedIndex)
    {
        PlayerPrefs.SetInt(PlayerSelected, selectedIndex);
    }

    public static void saveCurrencyMultiplier(int currencyMult)
    {
        PlayerPrefs.SetInt(CurrenyMultiplier, currencyMult);
    }

    public static void saveCurrencyMultiplierRound(int currencyMultRound)
    {
        PlayerPrefs.SetInt(CurrenyMultiplierRound, currencyMultRound);
    }

    public static void saveGameMode(int gameMode)
    {
        PlayerPrefs.SetInt(GameMode, gameMode);
    }

    public static void saveGamePlayId(int id)
    {
        PlayerPrefs.SetInt(GamePlayId, id);
    }
    public static void saveGameVersion(int gameVer)
    {
        PlayerPrefs.SetInt(GameVersionType, gameVer);
    }
    /// <summary>
    /// Adds to the stored total instead of overwriting it: spending 30 after 50 stores 80.
    /// </summary>
    public static void saveGemsSpend(int gemSpend)
    {
        if (PlayerPrefs.HasKey(GemsSpend))
        {
            int oldGemSpend = PlayerPrefs.GetInt(GemsSpend) + gemSpend;
            PlayerPrefs.SetInt(GemsSpend, oldGemSpend);
        }
        else
        {
            PlayerPrefs.SetInt(GemsSpend, gemSpend);
        }
    }

    /// <summary>
    /// Always records the latest score, and raises the high score only when it is strictly
    /// exceeded; a tie leaves it unchanged.
    /// </summary>
    public static void saveHighScore(int score)
    {
        PlayerPrefs.SetInt(Score, score);

        if (getHighScore() < score)
        {
            PlayerPrefs.SetInt(HighScore, score);
        }
    }

    /// <summary>
    /// Counts how many times the high score was beaten, starting at 1 on the first call.
    /// </summary>
    public static void saveHighScoreBeaten()
    {
        if (PlayerPrefs.HasKey(HighScoreBeaten))
        {
            int score = PlayerPrefs.GetInt(HighScoreBeaten) + 1;
            PlayerPrefs.SetInt(HighScoreBeaten, score);
        }
        else
        {
            PlayerPrefs.SetInt(HighScoreBeaten, 1);
        }
    }

    public static void saveIAPPurchased()
    {
        PlayerPrefs.SetInt(IAP_Purchased, 1);
    }

    public static void saveLevelBooster(int levelBooster)
    {
        PlayerPrefs.SetInt(LevelBooster, levelBooster);
    }

    public static void saveOneMoreLife()
    {
        PlayerPrefs.SetInt(OneMoreLife, 1);
    }

    public static void saveOneMoreLifeOldScore(int score)
    {
        PlayerPrefs.SetInt(OneMoreLifeOldScore, score);
    }

    /// <summary>
    /// Writes any int under a key the caller supplies; isPlaneLockStatusInBool reports true only
    /// for 1 or a missing key.
    /// </summary>
    public static void savePlaneLockStatus(string planeKey, int lockedStatus)
    {
        PlayerPrefs.SetInt(planeKey, lockedStatus);
    }

    public static void savePlaneWheelGifted(bool isGift)
    {
        if (isGift)
        {
            PlayerPrefs.SetInt(PlaneWheelGift, 1);
        }
        else
        {
            PlayerPrefs.SetInt(PlaneWheelGift, 0);
        }
    }

    public static void saveProgressBarLevel(int level)
    {
        PlayerPrefs.SetInt(ProgressBarLevel, level);
    }

    public static void saveProgressBarPercentage(int percentage)
    {
        PlayerPrefs.SetInt(ProgressBarPercentage, percentage);
    }

    /// <summary>
    /// Increments the stored count, which reads as 0 before the first save.
    /// </summary>
    public static void saveRoundsPlayed()
    {
        int rounds = getRoundsPlayed();
        PlayerPrefs.SetInt(RoundsPlayed, rounds + 1);
    }

    public static void saveSound(bool isSound)
    {
        int sound = 0;
        if (isSound)
        {
            sound = 1;
        }
        PlayerPrefs.SetInt(Sound, sound);
    }

    public static void saveTubeLockStatus(string tubeName, int lockedStatus)
    {
        PlayerPrefs.SetInt(tubeName, lockedStatus);
    }

    public static void saveTubeSelected(int selectedIndex)
    {
        PlayerPrefs.SetInt(SelectedTube, selectedIndex);
    }

    public static void saveUnlockAllCharacters()
    {
        PlayerPrefs.SetInt(unlockAllCharacters, 1);
    }

    /// <summary>
    /// Increments the spin counter, starting at 1.
    /// </summary>
    public static void saveWheelsSpined()
    {
        if (PlayerPrefs.HasKey(WheelSpinsNum))
        {
            int wheelspin = PlayerPrefs.GetInt(WheelSpinsNum) + 1;
            PlayerPrefs.SetInt(WheelSpinsNum, wheelspin);
        }
        else
        {
            PlayerPrefs.SetInt(WheelSpinsNum, 1);
        }
    }

    /// <summary>
    /// Marks a key as tapped by storing 1, which isPlaneTappedInBool reads as true.
    /// </summary>
    public static void setPlaneTapped(string planeKey)
    {
        PlayerPrefs.SetInt(planeKey, 1);
    }

    /// <summary>
    /// Flips DayMode between 1 and 0. With no key saved the game reads as day, so the first toggle
    /// stores 1 and switches to night.
    /// </summary>
    public static void toggleDay()
    {
        int isDay = 1;
        if (PlayerPrefs.HasKey(DayMode))
        {
            if (PlayerPrefs.GetInt(DayMode) == 1)
            {
                isDay = 0;
            }
            else
            {
                isDay = 1;
            }
        }
        PlayerPrefs.SetInt(DayMode, isDay);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// These take the complete key from the caller; nothing here adds a prefix.
    /// </summary>
    public static void SetCharSpend(string charSpendKey, int charSpend)
    {
        PlayerPrefs.SetInt(charSpendKey, charSpend);
    }
    public static int GetCharSpend(string charSpendKey)
    {
        return PlayerPrefs.GetInt(charSpendKey);
    }

    public static void SetCharWatchVideoNums(string charWatchVideoKey, int watchVideoNum)
    {
        PlayerPrefs.SetInt(charWatchVideoKey, watchVideoNum);
    }

    public static int GetCharWatchVideoNum(string charWatchVideoKey)
    {
        return PlayerPrefs.GetInt(charWatchVideoKey);
    }

    /// <summary>
    /// The only string value in this class, stored with everyDayNotePrefix itself as the key.
    /// </summary>
    public static void SetEveryDayNote(string value)
    {
        PlayerPrefs.SetString(everyDayNotePrefix, value);
    }
    public static string GetEveryDayNote()
    {
       return PlayerPrefs.GetString(everyDayNotePrefix);
    }

    /// <summary>
    /// Kept separate from the Sound key read by getSound, so the two settings are stored and read
    /// independently.
    /// </summary>
    public static void SetSoundOnOff(int value)
    {
        PlayerPrefs.SetInt(soundOnOffPrefix, value);
    }

    public static int GetSoundOnOff()
    {
        return PlayerPrefs.GetInt(soundOnOffPrefix);
    }
}
