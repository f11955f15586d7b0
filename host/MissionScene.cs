// The MissionGame scene as PellalioGridMissionsManager looks it up: three grids of 15 missions
// under parents tagged EasyMission, MediumMission and HardMission, each item with its complete and
// incomplete children, the three toggles, the count, the gems and the completed pop-up.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        static void MissionGame()
        {
            Go("Main Camera", null, "MainCamera").AddComponent<Camera>();
            Transform canvas = Go("Canvas").transform;
            PellalioGridMissionsManager missions = Go("PellalioGridMissionsManager").AddComponent<PellalioGridMissionsManager>();
            ToggleGroup tabs = Go("Tabs", canvas).AddComponent<ToggleGroup>();
            string[] names = { "Easy", "Medium", "Hard" };
            for (int d = 0; d < 3; d++)
            {
                int difficulty = d;
                GameObject toggle = Tab("btn" + names[d], tabs, false);
                toggle.GetComponent<Toggle>().onValueChanged.AddListener(on => missions.setMissionsUi(difficulty));
                Transform scroll = Go(names[d].ToLower() + "Scroll", canvas).transform;
                Transform grid = Go(names[d].ToLower() + "Mission", scroll, names[d] + "Mission").transform;
                for (int n = 1; n <= UserDefaultsHandler.MissionTotalNumber; n++)
                {
                    GameObject item = Go(names[d] + n, grid);
                    Text("Text", Go("complete", item.transform).transform);
                    Text("Text", Go("incomplete", item.transform).transform);
                    item.Button(() => missions.oneMissionClicked(item));
                }
                missions.Set("btn" + names[d], toggle);
                missions.Set(names[d].ToLower() + "Scroll", scroll);
                missions.Set(names[d].ToLower() + "Mission", grid);
                scroll.gameObject.SetActive(d == 0);
            }
            missions.progressBar = Go("progressBar", canvas);
            missions.progressBar.AddComponent<Text>();
            missions.textTotalGems = Text("textTotalGems", canvas);
            missions.popUpMissionComplete = Go("popUpMissionComplete", canvas).Inactive();
            GameObject panel = Go("panel", missions.popUpMissionComplete.transform);
            panel.AddComponent<EMOpenCloseMotion>();
            missions.textMissionCompleted = Text("textMissionCompleted", panel.transform);
            missions.textGemsMissionCompleted = Text("textGemsMissionCompleted", panel.transform);
            Go("btnOk", panel.transform).Button(() => missions.popUpMissionComplete.SetActive(false));
            missions.LockCol = Color.black;
            missions.CompleteCol = Color.green;
            missions.InCompleteCol = Color.white;
            missions.WatchAVideoCol = new Color(1, 0.5f, 0);
            Go("btnBack", canvas).Button(missions.showGameScene);
        }
    }
}
