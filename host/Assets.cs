// The prefabs and assets the scripts load through Resources, as the Unity editor holds them:
// characters as blank models, the tube colour sets, the obstacle prefabs and the SDK settings.
// Art is not made here: textures and sprites are blank placeholders.
using System;
using FenvaZo;
using UnityEngine;
using static Host.Build;

namespace Host
{
    public static partial class Assets
    {
        static void Add(string path, Func<UnityEngine.Object> make)
        {
            Resources.Registry[path] = make;
        }

        static void Prefab(string path, Func<GameObject> make)
        {
            Add(path, () => Engine.BuildAsset(make));
        }

        public static GameObject CoinBurst
        {
            get { return (GameObject)Resources.Load("Particles/CoinBurst"); }
        }

        public static GameObject TapperCoin
        {
            get { return (GameObject)Resources.Load("Tapper/Coin"); }
        }

        public static void Register()
        {
            for (int i = 0; i < UserDefaultsHandler.CharTotalNumber; i++)
            {
                int index = i;
                Prefab("FBX/Chars/" + index, () => Model("Char" + index));
                Prefab("Chars/Char" + (index + 1), () => Model("Char" + (index + 1)));
            }
            // The shop's last ball, Ball48, shows model 48.
            Prefab("FBX/Chars/" + UserDefaultsHandler.CharTotalNumber, () => Model("Char" + UserDefaultsHandler.CharTotalNumber));
            Prefab("Tapper/Coin", () => { GameObject go = Go("Coin"); go.AddComponent<Rigidbody>(); return go; });
            for (int i = 1; i <= UserDefaultsHandler.TubeTotalNumber; i++)
            {
                int index = i;
                Prefab("TubeObstacleColors/Tube" + index + "Colors", () => TubeColors(index));
            }
            Prefab("Particles/CoinBurst", () => { GameObject go = Go("CoinBurst"); go.AddComponent<ParticleSystem>(); return go; });
            Prefab("ObstaclePrefabs/CircularLongCubesWithCoin", SpikeRing);
            Prefab("ObstaclePrefabs/CShapeCheck", CShape);
            RegisterMissions();
            Add("VoodooSettings", () => new VoodooSettings
            {
                name = "VoodooSettings",
                RunningABTests = new[] { "Test5" },
                AdUnits = new AdUnits("banner-unit", "interstitial-unit", "rewarded-video-unit"),
                DelayInSecondsBeforeFirstInterstitialAd = 30,
                DelayInSecondsBetweenInterstitialAds = 30,
                MaxGamesBetweenInterstitialAds = 3
            });
        }

        static GameObject TubeColors(int tube)
        {
            GameObject go = Go("Tube" + tube + "Colors");
            TubeObstacleColors colors = go.AddComponent<TubeObstacleColors>();
            float shade = tube / 20f;
            colors.CameraColor = new Color(shade, 0.2f, 1 - shade);
            colors.TubeTextureCol = new Color(1 - shade, shade, 0.5f);
            colors.obstacleColors.Add(new TubeObstacleColors.ObstacleColors { ObstacleColor1 = new Color(1, 0, 0), ObstacleColor2 = new Color(1, 0.5f, 0) });
            colors.obstacleColors.Add(new TubeObstacleColors.ObstacleColors { ObstacleColor1 = new Color(0, 1, 0), ObstacleColor2 = new Color(0, 1, 0.5f) });
            colors.obstacleColors.Add(new TubeObstacleColors.ObstacleColors { ObstacleColor1 = new Color(0, 0, 1), ObstacleColor2 = new Color(0.5f, 0, 1) });
            return go;
        }

        static Material Mat(string name)
        {
            return new Material { name = name };
        }

        // An obstacle prefab: its root, kept apart from the slot's Rigidbody by its own, and the
        // child its controller sits on, whose trigger spans the tube for the player's front and centre.
        static GameObject Obstacle(string name, string child, float unit, out GameObject holder)
        {
            GameObject root = Go(name);
            root.AddComponent<Rigidbody>().isKinematic = true;
            holder = Go(child, root.transform).Scaled(unit);
            holder.Box(400 / unit, 400 / unit, 60 / unit);
            holder.AddComponent<AnimationScript>();
            return root;
        }

        // Ten spikes around the wall, hidden at zero scale until they grow.
        static void Spikes(Transform ring)
        {
            for (int i = 0; i < 10; i++)
                Part("Mesh", Go("Spike" + i, ring).OnWall(Scenes.WallRadius, i * 36).Scaled(0).transform, 30, 60, 40);
        }

        // The spikes and ten coins.
        static GameObject SpikeRing()
        {
            GameObject ring;
            GameObject root = Obstacle("CircularLongCubesWithCoin", "Ring", 1, out ring);
            Spikes(ring.transform);
            GameObject coins = Go("Coins", root.transform);
            for (int i = 0; i < 10; i++)
            {
                GameObject coin = Go("Coin" + i, coins.transform);
                GameObject mesh = Go("CoinMesh", coin.transform).At(0, -Scenes.WallRadius, 0);
                mesh.AddComponent<MeshRenderer>().sharedMaterial = Mat("Coin");
                mesh.AddComponent<SphereCollider>().isTrigger = true;
                mesh.AddComponent<CurrencyCollector>();
            }
            SpikesController spikes = ring.AddComponent<SpikesController>();
            spikes.allCoins = coins;
            root.AddComponent<ParentObstacleController>().child = ring;
            return root;
        }

        // A ring with a 90 degree gap at the bottom, kept out of reach (scaled out) until it comes in.
        static GameObject CShape()
        {
            GameObject holder;
            GameObject root = Obstacle("CShapeCheck", "CShapeObj", 1, out holder);
            GameObject shape = Go("CShape", holder.transform);
            shape.AddComponent<Rigidbody>().isKinematic = true;
            shape.AddComponent<Enemy>();
            for (int i = 0; i < 10; i++)
                Go("Part" + i, shape.transform).OnWall(Scenes.WallRadius, 45 + i * 30).Box(40, 60, 40);
            GameObject mesh = Go("CShapeMesh", holder.transform);
            mesh.AddComponent<MeshRenderer>().sharedMaterial = Mat("CShape");
            GameObject coin = Go("Coin", holder.transform).At(0, -Scenes.WallRadius, 0);
            coin.AddComponent<SphereCollider>().isTrigger = true;
            CShapeController controller = holder.AddComponent<CShapeController>();
            controller.cShape = shape;
            controller.cShapeMesh = mesh;
            controller.coin = coin;
            controller.cShapeScale = 1f;
            controller.cShapeScaleOut = 3f;
            root.AddComponent<ParentObstacleController>().child = holder;
            return root;
        }
    }
}
