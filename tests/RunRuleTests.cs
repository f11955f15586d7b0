/*
 * Checks the endless run's rules on GameManagerBuildBox inside the serial "InGame" collection. It
 * covers how the score steps up the speed and how C-shape angles are drawn relative to the last
 * one. It also covers how obstacle types and moving states advance through phases, and how a
 * custom sequential gameplay hands its obstacles out and then passes to the next gameplay. Most
 * cases call the manager's methods directly; the first one plays frames.
 */
using Host;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>The rules the endless run rests on, checked on the scripts of a running BasicGame.</summary>
    [Collection("InGame")]
    public class RunRuleTests
    {
        [Fact]
        public void PassingObstaclesScoresAndSlotsReachedRaiseTheSpeedEachStep()
        {
            InGame.Start();
            GameManagerBuildBox gm = InGame.GameManager;
            gm.turnOffEnemy = true;
            InGame.Click("btnTapToStart");
            int steps = 0;
            // Runs at most 2000 frames and stops as soon as the score reaches 10.
            for (int frame = 0; frame < 2000 && gm.GameScorer.score < 10; frame++)
            {
                InGame.Frames(1);
                // Records 4 or 9 whenever the score sits on one of them. Ending with 9 shows the
                // score passed through 9.
                if (gm.GameScorer.score == 4 || gm.GameScorer.score == 9) steps = gm.GameScorer.score;
            }
            Assert.Equal(10, gm.GameScorer.score);
            Assert.Equal(9, steps);
            // Base speed 15 plus one step of 1.2 at score 4 and another at 9 gives 17.4.
            Assert.Equal(15f + 2 * 1.2f, gm.playerSpeed, 3);
            Assert.True(gm.FastScore >= 5, "rings passed: " + gm.FastScore);
            Assert.Equal("" + gm.FastScore, InGame.Text("textScore"));
            // Currency is the ring count divided by 5 in whole numbers, so 7 rings show "1".
            Assert.Equal("" + gm.FastScore / 5, InGame.Text("textCurrency"));
        }

        [Fact]
        public void TheSpeedStepsOnlyOnTheStepScoreAndStopsAtTheMaximum()
        {
            InGame.Start();
            GameManagerBuildBox gm = InGame.GameManager;
            // Score 5 is not a step score, so the speed stays at 15.
            gm.Score = 5;
            gm.updateSpeed();
            Assert.Equal(15f, gm.playerSpeed);
            // From 29.5, a step of 1.2 would reach 30.7. Score 14 does step, and the result is
            // held at the maximum of 30.
            gm.playerSpeed = 29.5f;
            gm.Score = 14;
            gm.updateSpeed();
            Assert.Equal(30f, gm.playerSpeed);
            // At the maximum speed the obstacle spacing is 550, the same gap the run tests see
            // between obstacle boxes.
            Assert.Equal(550f, gm.Platform_ObstacleDistance);
        }

        [Fact]
        public void EachCShapeTurnsFiftyToNinetyNineDegreesFromTheLastAndStaysWithinTheMaximum()
        {
            InGame.Start();
            GameManagerBuildBox gm = InGame.GameManager;
            // A fixed seed makes the 300 angle draws repeat from run to run.
            UnityEngine.Random.InitState(11);
            bool bothWays = false;
            int last = gm.currentAngleCShapeNew, lastOffset = 0;
            for (int i = 0; i < 300; i++)
            {
                int angle = (int)gm.getObstacleAngle(GameManagerBuildBox.Obstacles.CShape);
                int offset = angle - last;
                // Each new angle is 50 to 99 degrees from the previous one and stays within ±100.
                Assert.InRange(System.Math.Abs(offset), 50, 99);
                Assert.InRange(angle, -100, 100);
                // The drawn angle is stored both as the current C-shape angle and as the previous
                // obstacle angle.
                Assert.Equal(angle, gm.currentAngleCShapeNew);
                Assert.Equal(angle, (int)gm.previousObstacleAngle);
                // This becomes true once two consecutive turns have the same sign, so the draws do
                // not simply alternate left and right.
                bothWays |= lastOffset != 0 && (offset > 0) == (lastOffset > 0);
                last = angle;
                lastOffset = offset;
            }
            Assert.True(bothWays);
            // A yoyo C-shape draws 30 to 49 degrees and leaves the stored C-shape angle unchanged.
            float yoyo = gm.getObstacleAngle(GameManagerBuildBox.Obstacles.CShape_YoyoRotation);
            Assert.InRange(System.Math.Abs(yoyo), 30, 49);
            Assert.Equal(last, gm.currentAngleCShapeNew);
        }

        [Fact]
        public void ObstaclesComeInPhasesThatMoveOnThroughTheScenesGamePlays()
        {
            InGame.Start();
            GameManagerBuildBox gm = InGame.GameManager;
            List<int> phases = new List<int>();
            List<GameManagerBuildBox.Obstacles> obstacles = new List<GameManagerBuildBox.Obstacles>();
            for (int i = 0; i < 80; i++)
            {
                obstacles.Add((GameManagerBuildBox.Obstacles)gm.getObstacleNumber());
                GameManagerBuildBox.ObstaclesState state = gm.getObstacleMovingState();
                // Phase 0 is a stationary obstacle and phase 1 a one-time move seen before any
                // phase 2. Everything else counts as 2, including one-time moves after a 2 has
                // appeared.
                phases.Add(state == GameManagerBuildBox.ObstaclesState.Stationary ? 0 : state == GameManagerBuildBox.ObstaclesState.Move_OneTime && !phases.Contains(2) ? 1 : 2);
            }
            Assert.All(obstacles, o => Assert.Contains(o, gm.fixedObstacleValues));
            // Stationary first, then one-time moves, then any movement, never going back.
            for (int i = 1; i < phases.Count; i++) Assert.True(phases[i] >= phases[i - 1], "phase went back at " + i);
            Assert.Contains(1, phases);
            // Thirty more draws must include a continuous move, so the last phase has been
            // reached.
            Assert.Contains(GameManagerBuildBox.ObstaclesState.Move_Continous, Moving(gm, 30));
            // A type holds for at least the phase's minimum before another is drawn (the first run
            // began while the slots were filled).
            int run = 1;
            bool first = true;
            for (int i = 1; i < obstacles.Count; i++)
            {
                if (obstacles[i] == obstacles[i - 1]) { run++; continue; }
                Assert.True(first || run >= 2, "a type held " + run + " obstacle at " + i + ": " + string.Join(",", obstacles));
                run = 1;
                first = false;
            }
        }

        [Fact]
        public void ASequentialGamePlayTakesTheObstaclesInOrderThenHandsOver()
        {
            InGame.Start();
            Engine.LoadSceneNow("BasicGame");
            GameManagerBuildBox gm = InGame.GameManager;
            // Replaces the gameplays: a sequential list until score 5 with 2 to 3 obstacles per
            // type, then a random gameplay with one-time moves and a minimum of 50 per type.
            gm.gamePlays = new List<GameManagerBuildBox.GamePlay>
            {
                new GameManagerBuildBox.GamePlay { score = 5, gamePlayType = GameManagerBuildBox.GamePlayType.Squential, obstaclePhaseCountMin = 2, obstaclePhaseCountMax = 3 },
                new GameManagerBuildBox.GamePlay { score = 9, gamePlayType = GameManagerBuildBox.GamePlayType.Random, movingState = GameManagerBuildBox.ObstaclesState.Move_OneTime, obstaclePhaseCountMin = 50, obstaclePhaseCountMax = 51 }
            };
            // One frame lets the loaded scene fill its obstacle slots from the new gameplays.
            InGame.Frames(1);
            // The scene's six slots took the first three types, two each; the fifth phase hands over.
            List<GameManagerBuildBox.Obstacles> obstacles = new List<GameManagerBuildBox.Obstacles>();
            for (int i = 0; i < 8; i++) obstacles.Add((GameManagerBuildBox.Obstacles)gm.getObstacleNumber());
            // The trailing zeros come after the hand-over: one type holds, as a minimum of 50
            // requires.
            Assert.Equal("3,3,4,4,0,0,0,0", string.Join(",", obstacles.Select(o => gm.fixedObstacleValues.IndexOf(o))));
            Assert.Equal(GameManagerBuildBox.ObstaclesState.Move_OneTime, gm.getObstacleMovingState());
        }

        /// <summary>
        /// Draws count moving states in a row, each draw moving the manager on.
        /// </summary>
        static List<GameManagerBuildBox.ObstaclesState> Moving(GameManagerBuildBox gm, int count)
        {
            List<GameManagerBuildBox.ObstaclesState> states = new List<GameManagerBuildBox.ObstaclesState>();
            for (int i = 0; i < count; i++) states.Add(gm.getObstacleMovingState());
            return states;
        }
    }
}
