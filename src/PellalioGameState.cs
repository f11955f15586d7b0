using System;
using UnityEngine;

/// <summary>
/// Holds the chosen mode and mission settings across scene loads. The fields are static, so any
/// copy reads and writes the same values.
/// </summary>
public class PellalioGameState : MonoBehaviour
{
    private static PellalioGameState _instance;

    public static GameManagerBuildBox.GameMode gameMode;

    public static int missionNum = 1;

    /// <summary>
    /// Resource path prefix for the difficulty; the mission number is appended, e.g. "Easy/E" and 3
    /// give "Easy/E3".
    /// </summary>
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
            return PellalioGameState._instance;
        }
        private set
        {
            PellalioGameState._instance = value;
        }
    }

    private void Awake()
    {
        // Runs on every copy, even one that is not kept as Instance.
        Application.targetFrameRate = 60;
        // A later copy returns here and is not destroyed, so it stays in its scene while the first
        // copy remains Instance.
        if (PellalioGameState.Instance != null)
        {
            return;
        }
        PellalioGameState.Instance = this;
        UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
    }

    public bool getCanOneMoreLife()
    {
        return PellalioGameState.canShowOneMoreLife;
    }

    public bool getComingFromFortuneWheel()
    {
        return PellalioGameState.isComingFromFortuneWheel;
    }

    public PellalioMission getCurrentMisssion()
    {
        return PellalioGameState.currentMission;
    }

    public GameManagerBuildBox.GameMode getGameMode()
    {
        return PellalioGameState.gameMode;
    }

    public bool getMissionCompleted()
    {
        return PellalioGameState.isMissionCompleted;
    }

    public MissionGenericController.MissionDifficulty getMissionDifficult()
    {
        return PellalioGameState.missionDifficulty;
    }

    public int getMissionNum()
    {
        return PellalioGameState.missionNum;
    }

    public string getMissionPath()
    {
        return PellalioGameState.missionPath;
    }

    public void setCanOneMoreLife(bool isBool)
    {
        PellalioGameState.canShowOneMoreLife = isBool;
    }

    public void setComingFromFortuneWheel(bool isBool)
    {
        PellalioGameState.isComingFromFortuneWheel = isBool;
    }

    /// <summary>
    /// Replaces the current mission: destroys the old one, clears the completed flag, then loads
    /// the prefab for the current path and number. A missing prefab makes Instantiate throw.
    /// </summary>
    public void setCurrentMission()
    {
        if (PellalioGameState.currentMission != null)
        {
            UnityEngine.Object.Destroy(PellalioGameState.currentMission.gameObject);
        }
        setMissionCompleted(false);
        GameObject original = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Missions/" + PellalioGameState.Instance.getMissionPath() + PellalioGameState.Instance.getMissionNum()) as GameObject);
        // Parents the mission under this object so it survives scene loads with it.
        original.transform.parent = base.transform;
        PellalioGameState.currentMission = original.GetComponent<PellalioMission>();
    }

    public void setGameMode(GameManagerBuildBox.GameMode gameMode1)
    {
        PellalioGameState.gameMode = gameMode1;
    }

    public void setMissionCompleted(bool isBool)
    {
        PellalioGameState.isMissionCompleted = isBool;
    }

    public void setMissionDifficulty(MissionGenericController.MissionDifficulty missionDifficulty1)
    {
        PellalioGameState.missionDifficulty = missionDifficulty1;
        // Also sets the resource path; a value with no case falls back to Easy.
        switch (missionDifficulty1)
        {
            case MissionGenericController.MissionDifficulty.EASY:
                PellalioGameState.missionPath = "Easy/E";
                break;

            case MissionGenericController.MissionDifficulty.MEDIUM:
                PellalioGameState.missionPath = "Medium/M";
                break;

            case MissionGenericController.MissionDifficulty.HIGH:
                PellalioGameState.missionPath = "Hard/H";
                break;

            default:
                PellalioGameState.missionPath = "Easy/E";
                break;
        }
    }

    public void setMissionNum(int num)
    {
        PellalioGameState.missionNum = num;
    }

    private void Start()
    {
    }

    private void Update()
    {
    }
}
