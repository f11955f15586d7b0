// The mission prefabs (Missions/Easy/E1 .. Hard/H15, PellalioMission data) and the mission obstacle
// prefabs, each with its own controller. Door, net, ring and strips are laid out in their
// controllers' units, 40 of the scene's each, as their scripts move them (door in from 6 to 3,
// net from -6 to -2, ring from -6.5 to -3.5, strips from +-9 to 0).
using System;
using System.Collections.Generic;
using UnityEngine;
using static Host.Build;
using Obstacles = GameManagerBuildBox.Obstacles;
using Category = MissionGenericController.MissionCategories;

namespace Host
{
    public static partial class Assets
    {
        const float Unit = 40f;

        static readonly Obstacles[] MissionKinds =
        {
            Obstacles.M_FAN, Obstacles.M_DRILL, Obstacles.M_DOOR, Obstacles.M_NET, Obstacles.M_RING,
            Obstacles.M_STRIPS, Obstacles.M_Spike_Alternate_2, Obstacles.M_Spike_RandomGap_11, Obstacles.M_Spike_Front_2, Obstacles.M_Spike_Sequential
        };

        static void RegisterMissions()
        {
            string[] folders = { "Easy/E", "Medium/M", "Hard/H" };
            for (int d = 0; d < 3; d++)
                for (int n = 1; n <= UserDefaultsHandler.MissionTotalNumber; n++)
                {
                    int difficulty = d, number = n;
                    Prefab("Missions/" + folders[d] + n, () => Mission(difficulty, number));
                }
            Prefab("ObstaclePrefabs/CircularFans", () => Arms<MissionFanController>("CircularFans", 1, 5, arm => Blade(arm, 1f)));
            Prefab("ObstaclePrefabs/Drill", () => Arms<MissionDrillController>("Drill", 1, 4, arm => Blade(arm, 1.25f)));
            Prefab("ObstaclePrefabs/Door", () => Arms<MissionDoorController>("Door", Unit, 4, arm => Part("DoorPanel", arm, 0.012f, 0.012f, 0.008f).At(0, 6, 0)));
            Prefab("ObstaclePrefabs/Net", () => Arms<MissionNetController>("Net", Unit, 4, arm =>
            {
                // Each part reaches the wall only once the net has come in to -2.
                Part("Frame", arm, 1.2f, 1.2f, 1f).At(0, -6, 0).GetComponent<BoxCollider>().center = new Vector3(0, -1.5f, 0);
                Part("NetMesh", arm, 1.2f, 1.2f, 1f).At(0, -6, 0).GetComponent<BoxCollider>().center = new Vector3(0, -1.5f, 0);
            }));
            Prefab("ObstaclePrefabs/Ring", () => Arms<MissionRingController>("Ring", Unit, 4, arm =>
            {
                GameObject ring = Part("RingMesh", arm, 1.5f, 1f, 1f).At(-6.5f, 0, 0);
                Go("Fill", Go("Ring0", ring.transform).transform).AddComponent<MeshRenderer>();
            }));
            Prefab("ObstaclePrefabs/Strips", () => Arms<MissionStripsController>("Strips", Unit, 1, arm =>
            {
                for (int i = 0; i < 16; i++) Part("Stripe" + i, arm, 4f, 0.3f, 1f);
            }));
            Prefab("ObstaclePrefabs/CircularSpikesOrdered", MissionSpikes);
            Prefab("ObstaclePrefabs/Finished", () =>
            {
                GameObject line;
                GameObject root = Obstacle("Finished", "FinishLine", 1, out line);
                line.AddComponent<MissionCompleteTrigger>();
                root.AddComponent<ParentObstacleController>().child = line;
                return root;
            });
        }

        // Missions grow with their number and difficulty: two kinds of obstacle, repeated.
        static GameObject Mission(int difficulty, int number)
        {
            GameObject go = Go("Mission" + difficulty + "_" + number);
            PellalioMission mission = go.AddComponent<PellalioMission>();
            GameManagerBuildBox.ObstaclesState[] moving =
            {
                GameManagerBuildBox.ObstaclesState.Stationary, GameManagerBuildBox.ObstaclesState.Move_OneTime, GameManagerBuildBox.ObstaclesState.Move_Continous
            };
            foreach (int k in new[] { number - 1, number + 2 })
            {
                Obstacles kind = MissionKinds[k % MissionKinds.Length];
                mission.missionObstacles.Add(new PellalioMission.MissionObstacle
                {
                    obstacle = kind,
                    numObstacles = k == number - 1 ? 1 + difficulty : 1,
                    category = Category.SMALL_SKIP_1,
                    difficulty = (MissionGenericController.MissionDifficulty)difficulty,
                    movingState = moving[difficulty],
                    directionMoving = number % 2 == 0 ? MissionGenericController.MissionDirection.ClockWise : MissionGenericController.MissionDirection.AntiClockWise
                });
            }
            mission.numTotalRepeat = number % 3;
            mission.ballSpeed = 12 + 2 * difficulty;
            mission.obstacleDistance = 700;
            return go;
        }

        // A mission obstacle: its controller on a child of the prefab, holding one arm that the
        // controller copies round the tube.
        static GameObject Arms<T>(string name, float unit, int arms, Action<Transform> part) where T : MissionGenericController, new()
        {
            GameObject holder;
            GameObject root = Obstacle(name, name + "Controller", unit, out holder);
            part(Go("Arm", holder.transform).transform);
            holder.AddComponent<T>().numberObstacles = arms;
            root.AddComponent<ParentObstacleController>().child = holder;
            return root;
        }

        static GameObject Part(string name, Transform arm, float x, float y, float z)
        {
            GameObject part = Go(name, arm);
            part.AddComponent<MeshRenderer>().sharedMaterial = Mat(name);
            part.Box(x, y, z);
            part.AddComponent<Enemy>();
            return part;
        }

        // A blade from the axis out past the wall, grown by the controller's scale; only its outer
        // part, where the ball rolls, is solid.
        static void Blade(Transform arm, float length)
        {
            Part("Blade", arm, 0.15f, 0.3f * length, 0.2f).GetComponent<BoxCollider>().center = new Vector3(0, -0.85f * length, 0);
        }

        static GameObject MissionSpikes()
        {
            GameObject ring;
            GameObject root = Obstacle("CircularSpikesOrdered", "Ring", 1, out ring);
            Spikes(ring.transform);
            ring.AddComponent<MissionSpikesController>();
            root.AddComponent<ParentObstacleController>().child = ring;
            return root;
        }
    }
}
