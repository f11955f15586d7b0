/*
 * Checks mission rules directly on live scripts inside the "InGame" xunit collection, which runs
 * its tests one after another instead of in parallel. InGame.Start resets the game before each
 * case. Mission builds a PellalioMission whose getObstacleNumber hands out obstacles in list
 * order. Raising obstacleCrossedNum to the end of that list completes the mission under its
 * difficulty's key. The MissionGame scene then pays gems by difficulty. The last two tests build
 * mission obstacle prefabs and check how their arms are filled, brought in and scored as the ball
 * crosses them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Obstacles = GameManagerBuildBox.Obstacles;

namespace Tests
{
    /// <summary>The rules missions rest on, on the scripts of a running game.</summary>
    [Collection("InGame")]
    public class MissionRuleTests
    {
        /// <summary>
        /// Builds a mission on a new GameObject, giving every entry the Move_Yoyo state. Each
        /// entry's count is also cast to its category, so an entry with count 1 has category value
        /// 1, and the category check below relies on that.
        /// </summary>
        static PellalioMission Mission(int repeat, params (Obstacles kind, int count)[] entries)
        {
            GameObject go = new GameObject("Mission");
            PellalioMission mission = go.AddComponent<PellalioMission>();
            mission.numTotalRepeat = repeat;
            foreach (var entry in entries)
                mission.missionObstacles.Add(new PellalioMission.MissionObstacle
                {
                    obstacle = entry.kind,
                    numObstacles = entry.count,
                    category = (MissionGenericController.MissionCategories)entry.count,
                    movingState = GameManagerBuildBox.ObstaclesState.Move_Yoyo
                });
            return mission;
        }

        [Fact]
        public void AMissionHandsOutEachEntryItsCountTheListRepeatedThenTheFinishThenNothing()
        {
            InGame.Start();
            PellalioMission mission = Mission(1, (Obstacles.M_FAN, 2), (Obstacles.M_DOOR, 1));
            List<Obstacles> handed = new List<Obstacles>();
            List<MissionGenericController.MissionCategories> categories = new List<MissionGenericController.MissionCategories>();
            // numTotalRepeat 1 gives two passes over the list: FAN FAN DOOR FAN FAN DOOR. Then
            // come the finish and Empty for every draw after it, nine draws in all.
            for (int i = 0; i < 9; i++)
            {
                handed.Add(mission.getObstacleNumber());
                categories.Add(mission.getObstacleCategory());
            }
            Assert.Equal(new[] { Obstacles.M_FAN, Obstacles.M_FAN, Obstacles.M_DOOR, Obstacles.M_FAN, Obstacles.M_FAN, Obstacles.M_DOOR,
                Obstacles.M_FINISH, Obstacles.Empty, Obstacles.Empty }, handed);
            // The sixth draw is the second DOOR entry, whose count of 1 made its category 1.
            Assert.Equal((MissionGenericController.MissionCategories)1, categories[5]);
            Assert.Equal(GameManagerBuildBox.ObstaclesState.Move_Yoyo, mission.getObstacleMovingState());

            // The second chance starts again at the first obstacle not crossed.
            InGame.GameManager.currentMission = mission;
            // The two passes hold six obstacles. With four crossed, the remaining ones are index 4
            // onward, FAN and DOOR, followed by the finish.
            mission.obstacleCrossedNum = 4;
            mission.setObstacleNum();
            Assert.Equal(new[] { Obstacles.M_FAN, Obstacles.M_DOOR, Obstacles.M_FINISH }, Enumerable.Range(0, 3).Select(_ => mission.getObstacleNumber()));
            // Restarting the list writes no completion key.
            Assert.False(PlayerPrefs.HasKey(UserDefaultsHandler.M_EasyCompletePrefix + 0));
        }

        [Fact]
        public void CrossingTheLastObstacleCompletesTheMissionUnderItsDifficultysKey()
        {
            string[] keys = { UserDefaultsHandler.M_EasyCompletePrefix, UserDefaultsHandler.M_MediumCompletePrefix, UserDefaultsHandler.M_HardCompletePrefix };
            for (int d = 0; d < 3; d++)
            {
                InGame.Start();
                PellalioGameState.Instance.setMissionDifficulty((MissionGenericController.MissionDifficulty)d);
                // Mission number 7 is saved under its prefix plus 6, one below the number.
                PellalioGameState.Instance.setMissionNum(7);
                PellalioGameState.Instance.setMissionCompleted(false);
                // Repeat 0 means one pass, so the second NET crossed is the last obstacle.
                PellalioMission mission = Mission(0, (Obstacles.M_NET, 2));
                // Incrementing the crossed count by itself completes the mission, so
                // obstacleCrossedNum runs that check when it is set.
                mission.obstacleCrossedNum++;
                Assert.False(PellalioGameState.Instance.getMissionCompleted());
                mission.obstacleCrossedNum++;
                Assert.True(PellalioGameState.Instance.getMissionCompleted());
                Assert.Equal(GameManagerBuildBox.GameState.GAME_MISSION_COMPLETED, InGame.GameManager.gameState);
                Assert.Equal(1, PlayerPrefs.GetInt(keys[d] + 6));
                // Only the current difficulty's key is written; none of the other two prefixes
                // appear.
                Assert.Equal(1, PlayerPrefs.All().Count(p => p.Key.Contains("Complete")));
            }
        }

        [Fact]
        public void TheMissionScreenPaysFiftyAHundredOrAHundredAndFiftyGemsByDifficulty()
        {
            int[] gems = { 50, 100, 150 };
            for (int d = 0; d < 3; d++)
            {
                InGame.Start();
                PellalioGameState.Instance.setMissionDifficulty((MissionGenericController.MissionDifficulty)d);
                PellalioGameState.Instance.setMissionNum(2);
                // The completed flag makes MissionGame open on its completed screen.
                PellalioGameState.Instance.setMissionCompleted(true);
                Engine.LoadSceneNow("MissionGame");
                // One frame lets the scene's start code pay the reward and fill the texts.
                InGame.Frames(1);
                Assert.Equal("" + gems[d], InGame.Text("textGemsMissionCompleted"));
                // The balance equals the payout alone, so the game started from zero gems.
                Assert.Equal(gems[d], UserDefaultsHandler.getGems());
                Assert.EndsWith(" MISSION 2 COMPLETED", InGame.Text("textMissionCompleted"));
            }
        }

        [Fact]
        public void ARingIsMadeUpToItsNumberOfArmsAndStripsOfAnyCategoryComeIn()
        {
            InGame.Start();
            // A ring that starts with two arms gets three more, not four.
            GameObject ring = new GameObject("Ring");
            // Two arms, each holding a Mesh child, as the fan controller expects its arms to be.
            for (int i = 0; i < 2; i++)
            {
                GameObject arm = new GameObject("Arm");
                arm.transform.SetParent(ring.transform);
                new GameObject("Mesh").transform.SetParent(arm.transform);
            }
            // Adding the controller fills the ring up to its five arms.
            ring.AddComponent<MissionFanController>();
            Assert.Equal(5, ring.transform.childCount);

            ParentObstacleController strips = Object.Instantiate((GameObject)Resources.Load("ObstaclePrefabs/Strips")).GetComponent<ParentObstacleController>();
            strips.setObstacleWithMovingStateCategory(Obstacles.M_STRIPS, GameManagerBuildBox.ObstaclesState.Stationary,
                MissionGenericController.MissionCategories.SMALL_1, MissionGenericController.MissionDifficulty.EASY, MissionGenericController.MissionDirection.ClockWise);
            // The first child of the obstacle's controller holds the strips.
            Transform stripesGroup = strips.child.transform.GetChild(0);
            strips.child.GetComponent<MissionStripsController>().animateObstacleIn(stripesGroup.GetChild(0).gameObject);
            // Even with the SMALL_1 category, every strip ends up active once one is animated in.
            Assert.All(stripesGroup.Cast<Transform>(), s => Assert.True(s.gameObject.activeSelf));
        }

        [Fact]
        public void EachMissionObstacleSetsItsArmsComesInTurnsAndScoresItsCrossing()
        {
            InGame.Start();
            GameManagerBuildBox gm = InGame.GameManager;
            // With turnOffEnemy set, the ball is expected to roll through all seven placed
            // obstacles; the final score check counts them.
            gm.turnOffEnemy = true;
            // The scene's own obstacle controller is switched off, so only the hand-placed
            // obstacles are in the run.
            InGame.Find("ObstacleController").SetActive(false);
            string[] prefabs = { "CircularFans", "Drill", "Door", "Net", "Ring", "Strips", "CircularSpikesOrdered" };
            Obstacles[] kinds = { Obstacles.M_FAN, Obstacles.M_DRILL, Obstacles.M_DOOR, Obstacles.M_NET, Obstacles.M_RING, Obstacles.M_STRIPS, Obstacles.M_Spike_Alternate_2 };
            List<ParentObstacleController> placed = new List<ParentObstacleController>();
            for (int i = 0; i < prefabs.Length; i++)
            {
                ParentObstacleController obstacle = Object.Instantiate((GameObject)Resources.Load("ObstaclePrefabs/" + prefabs[i])).GetComponent<ParentObstacleController>();
                // Obstacles are spaced 700 apart along the run, one per index.
                obstacle.transform.position = new Vector3(0, 0, i * 700);
                // The alternating spike ring uses the setter without category, difficulty or
                // direction.
                if (kinds[i] == Obstacles.M_Spike_Alternate_2)
                    obstacle.setObstacleWithMovingState(kinds[i], GameManagerBuildBox.ObstaclesState.Stationary);
                else
                    obstacle.setObstacleWithMovingStateCategory(kinds[i], GameManagerBuildBox.ObstaclesState.Stationary,
                        MissionGenericController.MissionCategories.SMALL_SKIP_1, MissionGenericController.MissionDifficulty.EASY, MissionGenericController.MissionDirection.ClockWise);
                placed.Add(obstacle);
            }
            // SMALL_SKIP_1 leaves four of the fan's arms active. The fifth arm's first child still
            // has scale 0 until it comes in.
            Assert.Equal(4, placed[0].child.transform.Cast<Transform>().Count(arm => arm.gameObject.activeSelf));
            Assert.Equal(0f, placed[0].child.transform.GetChild(4).GetChild(0).localScale.x);
            InGame.Click("btnTapToStart");
            Transform holder = InGame.Find("PlayerHolder").transform;
            for (int i = 0; i < prefabs.Length; i++)
            {
                // In: the front has reached it and the ball is just short of it.
                while (holder.position.z < i * 700 - 60) InGame.Frames(1);
                Transform controller = placed[i].child.transform;
                // A non-zero z angle shows the obstacle has been turned.
                Assert.NotEqual(0f, controller.localEulerAngles.z);
                Transform arm = controller.GetChild(controller.childCount - 1);
                switch (prefabs[i])
                {
                    // Each case checks the last arm's grown-in scale or slid-in position, which
                    // differ by prefab.
                    case "CircularFans": Assert.Equal(176f, arm.GetChild(0).localScale.x, 1); break;
                    case "Drill": Assert.Equal(130f, arm.GetChild(0).localScale.x, 1); break;
                    case "Door": Assert.Equal(3f, arm.GetChild(0).localPosition.y, 1); break;
                    case "Net": Assert.Equal(-2f, arm.GetChild(1).localPosition.y, 1); break;
                    case "Ring": Assert.Equal(-3.5f, arm.GetChild(0).localPosition.x, 1); break;
                    case "Strips": Assert.All(arm.Cast<Transform>().Where(s => s.gameObject.activeSelf), s => Assert.Equal(0f, s.localPosition.x, 1)); break;
                    // The spike ring has no arms list, so every active piece of it must have
                    // reached scale 1.
                    default: Assert.All(controller.Cast<Transform>().Where(s => s.gameObject.activeSelf), s => Assert.Equal(1f, s.localScale.x, 1)); break;
                }
                // i obstacles lie behind the ball when it nears obstacle i, so FastScore must
                // equal i.
                Assert.Equal(i, gm.FastScore);
            }
            // Twenty more frames carry the ball past the last obstacle, bringing FastScore to
            // seven.
            InGame.Frames(20);
            Assert.Equal(prefabs.Length, gm.FastScore);
        }
    }
}
