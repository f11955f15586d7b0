// The CharSelectorShop scene as PellalioGridShopManager and BallPopUpController look it up: the
// "Balls" grid of 48 balls and the "Tubes" grid of 20 tubes, the two tab toggles, the scroll lists,
// the pop-up and its buttons.
using UnityEngine;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    public static partial class Scenes
    {
        /// <summary>
        /// Every field that PellalioGridShopManager and BallPopUpController read is assigned here,
        /// before the scene's first frame. Objects created under the same parent keep their
        /// creation order as child indexes, which the #N paths in Show depend on.
        /// </summary>
        static void CharSelectorShop()
        {
            Go("Main Camera", null, "MainCamera").AddComponent<Camera>();
            Transform canvas = Go("Canvas").transform;
            PellalioGridShopManager shop = Go("PellalioGridShopManager").AddComponent<PellalioGridShopManager>();

            ToggleGroup tabs = Go("Tabs", canvas).AddComponent<ToggleGroup>();
            // btnBalls starts on and btnTube starts off, so the shop opens with the ball tab
            // chosen.
            shop.btnBalls = Tab("btnBalls", tabs, true);
            shop.btnTube = Tab("btnTube", tabs, false);
            // The listeners are added after Tab has set isOn, so the starting state doesn't call
            // btnBallsClicked during the build. Each listener ignores the new value, so a change
            // in either direction calls the same method.
            shop.btnBalls.GetComponent<Toggle>().onValueChanged.AddListener(on => shop.btnBallsClicked());
            shop.btnTube.GetComponent<Toggle>().onValueChanged.AddListener(on => shop.btnTubeClicked());

            shop.scrollBalls = Go("scrollBalls", canvas);
            shop.scrollBalls.AddComponent<ScrollRect>();
            // The Balls holder is the only child of scrollBalls, so scrollBalls/#0 reaches it in
            // Show.
            GameObject balls = Go("Balls", shop.scrollBalls.transform, "Balls");
            // Balls count from 1 and are padded to two digits in object names but not in sprite
            // paths: i = 7 gives object Ball07 with sprite CharSprite/Ball7.
            for (int i = 1; i <= UserDefaultsHandler.CharTotalNumber; i++)
            {
                // Each ball's children sit in this order: #0 is ballicon, #1 number, #2
                // icon_selected, #3 icon_lock and #4 newtips, which starts inactive.
                GameObject ball = Go("Ball" + i.ToString("00"), balls.transform);
                Image("ballicon", ball.transform).sprite = Sprite("CharSprite/Ball" + i);
                Text("Text", Go("number", ball.transform).transform);
                Go("icon_selected", ball.transform);
                Go("icon_lock", ball.transform);
                Go("newtips", ball.transform).Inactive();
                // ball is declared inside the loop, so each listener gets the object from its own
                // pass.
                ball.Button(() => shop.oneBallClicked(ball));
            }
            shop.scrollTube = Go("scrollTube", canvas);
            GameObject tubes = Go("Tubes", shop.scrollTube.transform, "Tubes");
            // Tubes count from 0, giving Tube00 upward. Their icon_lock comes before
            // icon_selected, the reverse of a ball, so the same #N path reaches different children
            // on the two kinds.
            for (int i = 0; i < UserDefaultsHandler.TubeTotalNumber; i++)
            {
                GameObject tube = Go("Tube" + i.ToString("00"), tubes.transform);
                Go("icon_lock", tube.transform);
                Go("icon_selected", tube.transform);
                Text("Text", Go("number", tube.transform).transform);
                tube.Button(() => shop.oneTubeClicked(tube));
            }

            shop.ballParent = Go("ballParent", canvas).transform;
            // The pop-up starts inactive. Show still finds it by name, because it falls back to an
            // inactive object when no active one has that name.
            GameObject popUp = Go("popUp", canvas).Inactive();
            BallPopUpController ballPopUp = popUp.AddComponent<BallPopUpController>();
            // The pop-up controller and the shop hold the same ballParent object.
            ballPopUp.ballParent = shop.ballParent.gameObject;
            ballPopUp.textChallenge = Text("textChallenge", popUp.transform);
            ballPopUp.textStatus = Text("textStatus", popUp.transform);
            ballPopUp.ballImage = Go("ballImage", Go("ballFrame", popUp.transform).transform);
            ballPopUp.ballImage.AddComponent<Image>();
            shop.popUp = popUp;
            shop.flashBoxBGImg = Image("flashBoxBG", popUp.transform);
            shop.btnOkBig = Go("btnOkBig", popUp.transform);
            shop.btnOkBig.Button(shop.OkClicked);
            shop.btnOkSmall = Go("btnOkSmall", popUp.transform);
            shop.btnOkSmall.Button(shop.OkClicked);
            shop.btnWatchVideo = Go("btnWatchVideo", popUp.transform);
            Text("Text", shop.btnWatchVideo.transform);
            shop.btnWatchVideo.Button(shop.WatchAdUnlockBall);
            shop.btnCurrencyActive = Go("btnCurrencyActive", popUp.transform);
            Text("Text", shop.btnCurrencyActive.transform);
            shop.btnCurrencyActive.Button(shop.unlockTube);
            // btnCurrencyInActive gets no Button, so a click command on it prints that it has no
            // button.
            shop.btnCurrencyInActive = Go("btnCurrencyInActive", popUp.transform);
            Text("Text", shop.btnCurrencyInActive.transform);
            shop.unlockTitle = Go("unlockTitle", popUp.transform);
            shop.iconLock = Go("iconLock", popUp.transform);
            shop.iconUnlock = Go("iconUnlock", popUp.transform);

            // When buttonGroup is shown, Describe reports this CanvasGroup's alpha and whatever
            // the Animator is playing.
            shop.buttonGroup = Go("buttonGroup", canvas).AddComponent<CanvasGroup>();
            shop.buttonGroupAnim = shop.buttonGroup.gameObject.AddComponent<Animator>();
            shop.watchADCurrencyBtn = Go("watchADCurrencyBtn", shop.buttonGroup.transform);
            shop.watchADCurrencyBtn.Button(shop.OnClickWatchADCurrency);
            shop.watchADRandomUnlockBtn = Go("watchADRandomUnlockBtn", shop.buttonGroup.transform);
            shop.watchADRandomUnlockBtn.Button(shop.OnClickRandomUnlock);
            shop.rewardCurrencyFlashbox = Go("rewardCurrencyFlashbox", canvas).transform;
            shop.progressBar = Go("progressBar", canvas);
            shop.progressBar.AddComponent<Text>();
            shop.imgVortexNotification = Go("imgVortexNotification", canvas);
            shop.textTotalGems = Text("textTotalGems", canvas);
            // Each sprite is passed to Set under the same name that Sprite loads it by.
            foreach (string sprite in new[] { "unlockedFrame", "lockedFrame", "flashBoxBlueBGSp", "flashBoxGreenBGSp", "flashBoxRedBGSp" })
                shop.Set(sprite, Sprite(sprite));
            Go("btnBack", canvas).Button(shop.showGameScene);
        }

        // A tab: a toggle in the group, with its progress text and description text.
        static GameObject Tab(string name, ToggleGroup group, bool on)
        {
            GameObject tab = Go(name, group.transform);
            // The tab's progress and description texts are named after the tab, for example
            // btnBallsProgress and btnBallsDescription, and are created before the Toggle is
            // added.
            Text(name + "Progress", tab.transform);
            Text(name + "Description", tab.transform);
            Toggle toggle = tab.AddComponent<Toggle>();
            // The toggle is linked both ways, with its group set and itself added to the group's
            // list, before isOn is set. That way the starting value is applied while it is already
            // a member of the group.
            toggle.group = group;
            group.toggles.Add(toggle);
            toggle.isOn = on;
            return tab;
        }
    }
}
