/*
 * Keeps cross-scene game settings in static fields: game mode, mission difficulty and number, the
 * loaded mission, and several flags. Instance getters and setters sit over those fields. Awake
 * registers the first instance as the singleton and keeps it across scene loads.
 * setMissionDifficulty and setMissionNum build the resource path that setCurrentMission then
 * loads, so both need to be set before it for the intended mission to appear.
 */
using UnityEngine;

public class PellalioGameState : MonoBehaviour
{
    private static PellalioGameState _instance;

    public static GameManagerBuildBox.GameMode gameMode;

    public static int missionNum = 1;

    public static string missionPath = "Easy/E";

    public static MissionGenericController.MissionDifficulty missionDifficulty;

    public static PellalioMission currentMission;

    public static bool canShowOneMoreLife = true;

    public static bool isMissionCompleted = false;

    public static bool isComingFromFortuneWheel = false;

    public static PellalioGameState Instance
    {
        get
        {
            return _instance;
        }
        private set
        {
            _instance = value;
        }
    }

    private void Awake()
    {
        // Every instance sets the frame rate, including later ones that return early.
        Application.targetFrameRate = 60;
        if (Instance != null)
        {
            // A later instance keeps existing but neither replaces the registered one nor gets
            // DontDestroyOnLoad.
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public bool getCanOneMoreLife()
    {
        return canShowOneMoreLife;
    }

    public bool getComingFromFortuneWheel()
    {
        return isComingFromFortuneWheel;
    }

    public PellalioMission getCurrentMisssion()
    {
        return currentMission;
    }

    public GameManagerBuildBox.GameMode getGameMode()
    {
        return gameMode;
    }

    public bool getMissionCompleted()
    {
        return isMissionCompleted;
    }

    public MissionGenericController.MissionDifficulty getMissionDifficult()
    {
        return missionDifficulty;
    }

    public int getMissionNum()
    {
        return missionNum;
    }

    public string getMissionPath()
    {
        return missionPath;
    }

    public void setCanOneMoreLife(bool isBool)
    {
        canShowOneMoreLife = isBool;
    }

    public void setComingFromFortuneWheel(bool isBool)
    {
        isComingFromFortuneWheel = isBool;
    }

    public void setCurrentMission()
    {
        if (currentMission != null)
        {
            // The previous mission object is destroyed first, so only one stays parented here.
            Destroy(currentMission.gameObject);
        }
        setMissionCompleted(false);
        // The path is Missions plus missionPath plus missionNum, e.g. MEDIUM with 3 gives
        // Missions/Medium/M3.
        GameObject mission = Instantiate(Resources.Load("Missions/" + Instance.getMissionPath() + Instance.getMissionNum()) as GameObject);
        // Parenting under this persistent object keeps the mission alive across scene loads.
        mission.transform.parent = transform;
        currentMission = mission.GetComponent<PellalioMission>();
    }

    public void setGameMode(GameManagerBuildBox.GameMode mode)
    {
        gameMode = mode;
    }

    public void setMissionCompleted(bool isBool)
    {
        isMissionCompleted = isBool;
    }

    public void setMissionDifficulty(MissionGenericController.MissionDifficulty difficulty)
    {
        missionDifficulty = difficulty;
        switch (difficulty)
        {
            case MissionGenericController.MissionDifficulty.EASY:
                missionPath = "Easy/E";
                break;

            case MissionGenericController.MissionDifficulty.MEDIUM:
                missionPath = "Medium/M";
                break;

            case MissionGenericController.MissionDifficulty.HIGH:
                missionPath = "Hard/H";
                break;

            // Any other value falls back to the easy path, while missionDifficulty keeps the value
            // that was passed.
            default:
                missionPath = "Easy/E";
                break;
        }
    }

    public void setMissionNum(int num)
    {
        missionNum = num;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
