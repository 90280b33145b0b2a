/*
 * Checks rewarded videos, interstitials, banners and the survey end to end by driving a Player
 * with text commands: waits in seconds, clicks on object paths and key presses. Each command batch
 * returns text that mixes log lines such as "[Ads] ..." with printed screen trees, and the tests
 * search that text. Every test starts the game the same way (wait, click StartGame, wait) and
 * disposes its Player through a using block. Coin sums are read from player.Coins and start from
 * the 150 reported by the first shop click.
 */
using System.Text.RegularExpressions;
using Xunit;

public class AdsTests
{
    /// <summary>
    /// Regex.Escape makes the brackets and braces in part literal, and Matches counts
    /// non-overlapping hits; for example, Count("ab ab", "ab") is 2.
    /// </summary>
    static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

    // Each video from the shop or the completed panel adds the WatchAds price once and reports where it was watched.
    [Fact]
    public void RewardedVideoAddsWatchAdsOncePerVideo()
    {
        using (var player = new Player())
        {
            player.Do("wait 1", "click StartGame", "wait 1");
            string shop = player.Do("click LeftMenu/Icon_shop", "wait 1");
            Assert.Contains("[AppMetrica] buy {\"shop_first_click\":{\"level_id\":1,\"coins_left\":150}}", shop);
            // The screen tree indents two spaces per level, so this checks that Price "10" sits
            // directly under Video, six spaces deep.
            Assert.Contains("      Video\n        Price \"10\"", shop);
            string watched = player.Do("click Shop/Bg/Buys/Video", "wait 1", "click Shop/Bg/Buys/Video", "wait 1");
            Assert.Equal(2, Count(watched, "[Ads] rewarded video shown"));
            Assert.Equal(2, Count(watched, "[AppMetrica] buy {\"rewarded\":{\"shop\":{"));
            // Two videos at 10 each on top of the starting 150 give 170.
            Assert.Equal(170, player.Coins);

            player.Do("click Shop/Bg/TopPanel/CloseShop", "wait 1");
            // With no argument, Type here ends the level: the screen it returns must show
            // CompletedPanel with its own video button.
            string completed = player.Type();
            Assert.Contains("CompletedPanel", completed);
            Assert.Contains("  WatchVideo\n    Price \"10\"", completed);
            // The balance is taken after the level is solved, so only the video's 10 is measured.
            int coins = player.Coins;
            string output = player.Do("click CompletedPanel/WatchVideo", "wait 1");
            Assert.Equal(1, Count(output, "[Ads] rewarded video shown"));
            Assert.Contains("[AppMetrica] buy {\"rewarded\":{\"completed\":{", output);
            Assert.Equal(coins + 10, player.Coins);
        }
    }

    // Without an ad unit id the video fails to load, no video button is shown, and the load is retried 60 s later.
    [Fact]
    public void EmptyRewardedVideoIdFailsAndIsRetried()
    {
        // The second argument is an environment entry that sets the rewarded video id to an empty
        // value.
        using (var player = new Player(null, "CONFIG_RewardedVideoIDGooglePlay="))
        {
            string start = player.Do("wait 1", "click StartGame", "wait 1");
            Assert.Equal(1, Count(start, "[Ads] rewarded video failed to load"));
            Assert.DoesNotContain("WatchVideo", player.Type());
            // The failure is logged about 2 s in, so 50 s later no retry has happened yet, while
            // the next 11 s reach the 60 s mark and show exactly one.
            Assert.DoesNotContain("failed to load", player.Do("wait 50"));
            Assert.Equal(1, Count(player.Do("wait 11"), "[Ads] rewarded video failed to load"));
            string shop = player.Do("click CompletedPanel/AnimationRightAnswer", "wait 1", "click LeftMenu/Icon_shop", "wait 1", "click Shop/Bg/Buys/Video", "wait 1");
            Assert.DoesNotContain("[Ads] rewarded video shown", shop);
            // The 15 comes from the level that Type solved at the WatchVideo check; the Video
            // click in the shop pays nothing.
            Assert.Equal(150 + 15, player.Coins);
            // Only active children are printed, so Survey directly under Buys means the Video
            // button is hidden.
            Assert.Contains("    Buys\n      Survey", shop);
        }
    }

    // The interstitial waits for its 30 s period after the start and again after each show.
    [Fact]
    public void InterstitialShowsAfterASolvedLevelOnlyOnceItsPeriodHasPassed()
    {
        using (var player = new Player())
        {
            player.Do("wait 1", "click StartGame", "wait 1");
            player.Type();
            // The first level ends within the first 30 s, before the interstitial period has
            // passed.
            Assert.DoesNotContain("[Ads] interstitial", player.Do("click CompletedPanel/AnimationRightAnswer", "wait 1"));
            // Waiting 31 s moves past the period, so the next solved level may show the
            // interstitial.
            player.Do("wait 31");
            player.Type();
            string shown = player.Do("click CompletedPanel/AnimationRightAnswer", "wait 1");
            Assert.Contains("[Ads] interstitial shown", shown);
            // Searching only after the "shown" line proves that the next interstitial is loaded
            // after the show.
            Assert.Contains("[Ads] interstitial loaded", shown.Substring(shown.IndexOf("interstitial shown")));
            player.Type();
            // The show restarts the period, so the level solved right after it gets no
            // interstitial.
            Assert.DoesNotContain("[Ads] interstitial shown", player.Do("click CompletedPanel/AnimationRightAnswer", "wait 1"));
        }
    }

    // The cross-promo panel swaps the main banner (and its room, OurBanner) for the completed banner, and back on close.
    [Fact]
    public void CrossPromoPanelSwapsTheBanners()
    {
        using (var player = new Player())
        {
            player.Do("wait 1", "click StartGame", "wait 1");
            player.Type();
            string open = player.Do("click CompletedPanel/OtherGames", "wait 1");
            Assert.Contains("CrossPromoPanel", open);
            // The two log lines must be adjacent and in this order, which checks the order of the
            // swap, not only that it happened.
            Assert.Contains("[Ads] banner shown\n[Ads] banner hidden", open);
            Assert.DoesNotContain("OurBanner", open);
            string closed = player.Do("click CrossPromoPanel/Close", "wait 1");
            Assert.DoesNotContain("CrossPromoPanel", closed);
            Assert.Contains("[Ads] banner hidden\n[Ads] banner shown", closed);
            Assert.Contains("OurBanner", closed);
        }
    }

    // An open survey hides the banner, pauses the game and swallows the back key; on completion it pays SurveyCompleted once.
    [Fact]
    public void SurveyPaysOnceAndPausesTheGameWhileOpen()
    {
        using (var player = new Player())
        {
            player.Do("wait 1", "click StartGame", "wait 1", "click LeftMenu/Icon_shop", "wait 1");
            string open = player.Do("click Shop/Bg/Buys/Survey", "wait 1", "key Escape", "wait 1");
            Assert.Contains("[Pollfish] survey opened", open);
            // The screen header reports the time scale, and 0 here means the game is paused while
            // the survey is open.
            Assert.Contains("== screen (timeScale 0) ==", open);
            Assert.DoesNotContain("OurBanner", open);
            // After Escape the Shop is still printed at the root and no MessageBox appears, so the
            // back key had no effect.
            Assert.Contains("\nShop\n", open);
            Assert.DoesNotContain("MessageBox", open);
            string done = player.Do("wait 6");
            Assert.Equal(1, Count(done, "[Pollfish] survey completed"));
            Assert.Contains("== screen (timeScale 1) ==", done);
            Assert.Contains("OurBanner", done);
            // No level is solved in this test, so the 30 above the starting 150 comes from the
            // survey alone.
            Assert.Equal(180, player.Coins);
            Assert.Contains("GameCurrency \"180\"", done);
        }
    }
}
