/*
 * Checks the shop's prices and purchase rules by calling PellalioGridShopManager directly in a
 * started CharSelectorShop scene. Shop restarts the game with new prefs for each test, and Price
 * opens one ball's panel, reports which currency button is showing with its text, then closes the
 * panel with OkClicked so the next call starts fresh. The class joins the InGame collection, so
 * its tests do not run in parallel with others in that collection.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The shop's price rules, on PellalioGridShopManager in a running shop.</summary>
    [Collection("InGame")]
    public class ShopRuleTests
    {
        static PellalioGridShopManager Shop(string prefs)
        {
            InGame.Start("CharSelectorShop", prefs);
            return InGame.Find<PellalioGridShopManager>("PellalioGridShopManager");
        }

        static string Price(PellalioGridShopManager shop, int ball)
        {
            shop.oneBallClicked(InGame.Find("Ball" + ball.ToString("00")));
            // The active button is checked first; if neither is visible the result is "none",
            // meaning the ball shows no price.
            GameObject button = shop.btnCurrencyActive.activeSelf ? shop.btnCurrencyActive : shop.btnCurrencyInActive.activeSelf ? shop.btnCurrencyInActive : null;
            string state = button == null ? "none" : (button == shop.btnCurrencyActive ? "active " : "inactive ") + button.transform.Find("Text").GetComponent<Text>().text;
            shop.OkClicked();
            return state;
        }

        [Fact]
        public void EachTierShowsItsPriceAndIsBuyableFromItsThreshold()
        {
            PellalioGridShopManager shop = Shop("Gems4=999");
            // Prices follow ball number: 4 costs 2000, 5 and 8 cost 2500, 9 and 12 cost 3000, 13
            // and 16 cost 4000, and 20 and 40 show no price.
            Assert.Equal("active 2000", Price(shop, 4));
            Assert.Equal("inactive 2500", Price(shop, 5));
            Assert.Equal("inactive 3000", Price(shop, 12));
            Assert.Equal("inactive 4000", Price(shop, 16));
            Assert.Equal("none", Price(shop, 20));
            Assert.Equal("none", Price(shop, 40));
            // 999 + 1001 = 2000 gems, where the higher tiers also show as buyable; at 999 only the
            // 2000 tier did.
            UserDefaultsHandler.addGems(1001);
            Assert.Equal("active 2500", Price(shop, 8));
            Assert.Equal("active 3000", Price(shop, 9));
            Assert.Equal("active 4000", Price(shop, 13));
            Assert.Equal(3000, shop.tubePrice(9));
            // At 8 tubePrice gives 2000, while Ball08's panel showed 2500.
            Assert.Equal(2000, shop.tubePrice(8));
        }

        [Fact]
        public void WithoutEnoughGemsNothingIsBought()
        {
            PellalioGridShopManager shop = Shop("Gems4=499");
            // With 499 gems, nothing can be bought: the ball, then the tube after switching to the
            // tube grid with btnTube, then a random unlock are all tried.
            shop.oneBallClicked(InGame.Find("Ball03"));
            shop.unlockTube();
            Assert.True(UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + 3));
            InGame.Find<Toggle>("btnTube").isOn = true;
            shop.oneTubeClicked(InGame.Find("Tube03"));
            shop.unlockTube();
            Assert.True(UserDefaultsHandler.isTubeLockStatusInBool(UserDefaultsHandler.TubePrefix + 3));
            shop.OnClickRandomUnlock();
            Assert.Equal(499, UserDefaultsHandler.getGems());
        }

        [Fact]
        public void TheRandomUnlockStopsWhenTheFirstTwentyAreAllUnlocked()
        {
            // CubeTo1=0 opens character 1 first, leaving 19 of the first 20 locked, one for each
            // random unlock below.
            PellalioGridShopManager shop = Shop("Gems4=100000;CubeTo1=0");
            for (int i = 0; i < 19; i++)
            {
                Assert.True(shop.watchADRandomUnlockBtn.activeSelf);
                shop.OnClickRandomUnlock();
                shop.OkClicked();
            }
            for (int i = 1; i <= 20; i++) Assert.False(UserDefaultsHandler.isPlaneLockStatusInBool(UserDefaultsHandler.CharPrefix + i));
            Assert.False(shop.watchADRandomUnlockBtn.activeSelf);
            // Nineteen unlocks at 2000 each: 100000 − 38000 = 62000.
            Assert.Equal(100000 - 19 * 2000, UserDefaultsHandler.getGems());
            // With all twenty open, a further click takes nothing.
            shop.OnClickRandomUnlock();
            Assert.Equal(100000 - 19 * 2000, UserDefaultsHandler.getGems());
        }
    }
}
