/*
 * Hands a mission's obstacles out one at a time and completes the mission once enough have been
 * crossed. getObstacleNumber advances a running count, and getObstacleAt maps that count onto a
 * list entry. The category, difficulty, direction and moving-state getters report the entry last
 * handed out. Setting obstacleCrossedNum to the total records completion, and setObstacleNum
 * rewinds the count for a second chance.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One mission prefab (Missions/Easy/E1 and so on): its obstacles, speed and spacing, and the
/// order the obstacles are handed out in. The list plays numTotalRepeat + 1 times, then the
/// finish, then nothing.
/// </summary>
public class PellalioMission : MonoBehaviour
{
    /// <summary>
    /// One entry stands for numObstacles consecutive obstacles with the same kind and settings.
    /// </summary>
    [System.Serializable]
    public struct MissionObstacle
    {
        public GameManagerBuildBox.Obstacles obstacle;
        public int numObstacles;
        public MissionGenericController.MissionCategories category;
        public MissionGenericController.MissionDifficulty difficulty;
        public GameManagerBuildBox.ObstaclesState movingState;
        public MissionGenericController.MissionDirection directionMoving;
    }

    public List<MissionObstacle> missionObstacles = new List<MissionObstacle>();
    public int numTotalRepeat = 0;

    [Header("C Shape angles")]
    public int previousAngleCShapeNew = 0;
    public int currentAngleCShapeNew = 0;
    public int maxCshapeOffsetNew = 100;
    public int minCshapeOffsetNew = 50;
    public int maxAngleCShapeNew = 100;

    public float ballSpeed = 15f;
    public float obstacleDistance = 550f;

    private int obstaclesHandedOut = 0;
    private int crossedNum = 0;
    private MissionObstacle currentObstacle;

    /// <summary>
    /// Counts the obstacles the player has got past; the last one completes the mission.
    /// </summary>
    public int obstacleCrossedNum
    {
        get { return crossedNum; }
        set
        {
            crossedNum = value;
            // Completion runs whenever the value set equals the total, once for each such
            // assignment.
            if (crossedNum == getTotalObstacles())
                completeMission();
        }
    }

    public int getTotalObstacles()
    {
        int perRound = 0;
        for (int i = 0; i < missionObstacles.Count; i++)
            perRound += missionObstacles[i].numObstacles;
        // Entries with 2 and 3 obstacles and numTotalRepeat 1 give 5 per round and 10 in all,
        // while an empty list gives 0.
        return perRound * (numTotalRepeat + 1);
    }

    public GameManagerBuildBox.Obstacles getObstacleNumber()
    {
        int total = getTotalObstacles();
        // With a total of 10, counts 0 to 9 give obstacles, count 10 gives M_FINISH and moves the
        // count to 11, and later calls give Empty. A total of 0 gives M_FINISH first, so
        // getObstacleAt is never reached with a zero divisor.
        if (obstaclesHandedOut > total)
            return GameManagerBuildBox.Obstacles.Empty;
        if (obstaclesHandedOut == total)
        {
            obstaclesHandedOut++;
            return GameManagerBuildBox.Obstacles.M_FINISH;
        }
        // Only real obstacles update currentObstacle, so after M_FINISH or Empty the getters below
        // still describe the last one.
        currentObstacle = getObstacleAt(obstaclesHandedOut);
        obstaclesHandedOut++;
        return currentObstacle.obstacle;
    }

    MissionObstacle getObstacleAt(int sequenceIndex)
    {
        // The modulo replays the list each round. With rounds of 5, count 7 becomes 2, which
        // passes the first entry's 2 obstacles and lands on the second entry.
        int index = sequenceIndex % (getTotalObstacles() / (numTotalRepeat + 1));
        for (int i = 0; i < missionObstacles.Count; i++)
        {
            if (index < missionObstacles[i].numObstacles)
                return missionObstacles[i];
            index -= missionObstacles[i].numObstacles;
        }
        return missionObstacles[missionObstacles.Count - 1];
    }

    public MissionGenericController.MissionCategories getObstacleCategory()
    {
        return currentObstacle.category;
    }

    public MissionGenericController.MissionDifficulty getObstacleDifficulty()
    {
        return currentObstacle.difficulty;
    }

    public MissionGenericController.MissionDirection getObstacleDirectionMove()
    {
        return currentObstacle.directionMoving;
    }

    public GameManagerBuildBox.ObstaclesState getObstacleMovingState()
    {
        return currentObstacle.movingState;
    }

    /// <summary>
    /// Second chance: the sequence starts again at the first obstacle not yet crossed.
    /// </summary>
    public void setObstacleNum()
    {
        // With 4 crossed and 6 handed out, the next call hands out the obstacle at count 4 again.
        obstaclesHandedOut = crossedNum;
    }

    void completeMission()
    {
        // Completion is recorded in three places: the game manager's state, PellalioGameState's
        // flag and a PlayerPrefs key for each difficulty and mission.
        GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManagerBuildBox>().gameState = GameManagerBuildBox.GameState.GAME_MISSION_COMPLETED;
        PellalioGameState.Instance.setMissionCompleted(true);

        MissionGenericController.MissionDifficulty difficulty = PellalioGameState.Instance.getMissionDifficult();
        int missionNum = PellalioGameState.Instance.getMissionNum();
        // Complete keys use the zero-based mission index.
        PlayerPrefs.SetInt(UserDefaultsHandler.getCompletePrefix(difficulty) + (missionNum - 1), 1);
        // Reported under the same level names as StartLevel and FailedLevel.
        if (difficulty == MissionGenericController.MissionDifficulty.EASY)
            UmengCustomManager.FinishLevel("Easy" + missionNum);
        else if (difficulty == MissionGenericController.MissionDifficulty.MEDIUM)
            UmengCustomManager.FinishLevel("Medium" + missionNum);
        else
            UmengCustomManager.FinishLevel("High" + missionNum);
    }
}
