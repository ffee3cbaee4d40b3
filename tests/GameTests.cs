/*
 * Drives the game through a text-command Host as a player would: each test clears PlayerPrefs,
 * builds a new Host, and sends commands such as "tap X", "wait N", "hit X" or "touch A B". It then
 * checks the returned text, the live scene objects and the saved prefs. The helpers share the host
 * field, so Start (or a direct new Host) must run before any Run. Parallel test runs are disabled
 * at assembly level because PlayerPrefs, the scene and AudioListener are global and would be
 * shared between tests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a fresh game with PlayerPrefs cleared and types commands as a player would.</summary>
public class GameTests
{
    /// <summary>
    /// The game under test; every Start replaces it, and all the Run-based helpers send their
    /// commands to whatever instance it holds at that moment.
    /// </summary>
    Host host;

    /// <summary>
    /// Wipes every saved pref before seeding, so the new Host launches with only the given values;
    /// returns the launch output, e.g. Start(("Visits", 4)) yields text containing "scene game".
    /// </summary>
    string Start(params (string key, int value)[] prefs)
    {
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        host = new Host();
        return host.Output();
    }

    /// <summary>
    /// Sends the commands in order and joins their outputs with no separator, so assertions search
    /// one combined string.
    /// </summary>
    string Run(params string[] commands) => string.Concat(commands.Select(host.Run));
    string Play() => Run("tap Play", "wait 3");
    /// <summary>
    /// Loses one ball: the box turns spiky when hit and the spikes then take the ball; the final 2
    /// seconds cover the 1.3 second restart seen in SpikesLoseTheBallAndRestartTheLevel.
    /// </summary>
    string LoseBall() => Run("tap", "wait 1", "hit Box", "wait 1", "hit Spikes", "wait 2");
    /// <summary>
    /// With box false, "wait 0" keeps the command sequence the same length but scores no bonus; the
    /// final 4 seconds cover the 1.6 second scoring and 1.5 second level switch checked in
    /// GoalScores.
    /// </summary>
    string PassLevel(bool box = true) => Run("tap", "wait 1", box ? "hit Box" : "wait 0", "wait 1", "hit Goal", "wait 4");
    /// <summary>
    /// Four lost balls after Play, which is enough to bring up GUI_ExtraBall in
    /// LastBallLostShowsTheExtraBallPanel.
    /// </summary>
    string GameOver() => Play() + LoseBall() + LoseBall() + LoseBall() + LoseBall();
    /// <summary>
    /// GameObject.Find matches only active objects by exact name, so a hidden or missing object
    /// makes this throw rather than return null.
    /// </summary>
    static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
    static string Mat(string name) => Get<Renderer>(name).material.name;
    /// <summary>
    /// Single throws when none or more than one level is active, so call it only after a level
    /// switch has finished.
    /// </summary>
    static GameObject Level() => PlayerLoop.Objects.Single(g => g.name.StartsWith("Level") && g.activeInHierarchy);

    [Fact]
    public void LaunchCountsTheVisitAndOpensTheGame()
    {
        // Launch raises the seeded Visits count by one: 4 becomes 5.
        Assert.Contains("scene game", Start(("Visits", 4)));
        Assert.Equal(5, PlayerPrefs.GetInt("Visits"));
    }

    [Fact]
    public void PlayBringsTheFirstBallAndRemovesTheMenus()
    {
        Start(("Plays", 2));
        var output = Run("tap Play");
        Assert.DoesNotContain("BallsText", output);
        Assert.NotNull(GameObject.Find("ModelBall(Clone)"));
        Assert.Equal(3, PlayerPrefs.GetInt("Plays"));
        // The background scrolls downward during the first second after Play, then holds still by
        // the two-second mark.
        var scrolled = Get<Renderer>("Bg").material.mainTextureOffset.y;
        Run("wait 1");
        Assert.True(Get<Renderer>("Bg").material.mainTextureOffset.y < scrolled);
        Run("wait 1");
        scrolled = Get<Renderer>("Bg").material.mainTextureOffset.y;
        Assert.Null(GameObject.Find("MainMenu"));
        Assert.Null(GameObject.Find("Store"));
        Assert.Equal(scrolled, Get<Renderer>("Bg").material.mainTextureOffset.y);
    }

    [Fact]
    public void HangingBallIsShownAndPushedHalfASecondAfterItAppears()
    {
        Start();
        // At 0.4 s the ball is still hidden; by 0.6 s it is shown and moving at 11 on x.
        Run("tap Play", "wait 0.4");
        Assert.False(Get<MeshRenderer>("ModelBall(Clone)").enabled);
        Run("wait 0.2");
        Assert.True(Get<MeshRenderer>("ModelBall(Clone)").enabled);
        Assert.Equal(11, Get<Rigidbody>("ModelBall(Clone)").velocity.x, 3);
        // After one passed level, the next ball is pushed 1.27 times harder: 11 × 1.27 = 13.97.
        Run("wait 3", "tap", "wait 1", "hit Box", "wait 1", "hit Goal", "wait 0.6");
        Assert.Equal(11 * 1.27f, Get<Rigidbody>("ModelBall(Clone)").velocity.x, 3);
    }

    [Fact]
    public void DroppedBallIsLostAfterThirtySeconds()
    {
        Start();
        Play();
        // The ball is still alive 29 s after being dropped and no vibration fires; by 30.2 s it is
        // lost.
        Assert.DoesNotContain("vibrate", Run("tap", "wait 29"));
        Assert.NotNull(GameObject.Find("ModelBall(Clone)"));
        var output = Run("wait 1.2");
        Assert.Contains("BallsText: 2", output);
        Assert.Contains("vibrate", output);
    }

    [Fact]
    public void BoxGivesOneBonusPointAndTurnsSpiky()
    {
        Start();
        Play();
        Assert.Contains("Bonus: 1", Run("tap", "wait 1", "hit Box", "wait 1"));
        Assert.Equal("ArrowOff", Mat("Arrow1"));
        Assert.Equal("BoxSpiky", Mat("Box"));
        Assert.NotNull(GameObject.Find("Spikes"));
        // A second hit on the now spiky box gives no bonus and plays no bounce sound.
        var output = Run("hit Box", "wait 2");
        Assert.DoesNotContain("Bonus", output);
        Assert.DoesNotContain("sound bounce", output);
    }

    [Fact]
    public void SpikesLoseTheBallAndRestartTheLevel()
    {
        Start();
        Play();
        Run("tap", "wait 1", "hit Box", "wait 1");
        var output = Run("hit Spikes");
        Assert.Contains("BallsText: 2", output);
        // Right after the spikes hit, the camera sits away from its rest position (0, 5, -10); it
        // is back there 1.3 s later.
        Assert.NotEqual(new Vector3(0, 5, -10).ToString(), GameObject.Find("Main Camera").transform.position.ToString());
        Assert.Contains("Bonus: 0", Run("wait 1.3"));
        Assert.Equal("Box", Mat("Box"));
        Assert.Equal("ArrowOn", Mat("Arrow1"));
        Assert.Null(GameObject.Find("Spikes"));
        Assert.Equal(new Vector3(0, 5, -10).ToString(), GameObject.Find("Main Camera").transform.position.ToString());
    }

    [Fact]
    public void GoalScoresAndMovesToANewLevelTurningBonusIntoBalls()
    {
        Start();
        Play();
        // The box is hit twice but pays one bonus; Score 1 is shown at the goal, then Score 3,
        // BallsText 4 and "+2" appear within 1.6 s.
        var output = Run("tap", "wait 1", "hit Box", "wait 1", "hit Box", "hit Goal");
        Assert.Contains("Score: 1", output);
        // The next level is already active while Level0 still is; by 3.1 s only the next level
        // remains, so Level() returns it.
        var next = PlayerLoop.Objects.Single(g => g.name.StartsWith("Level") && g.name != "Level0" && g.activeInHierarchy);
        output = Run("wait 1.6");
        Assert.Contains("BallsText: 4", output);
        Assert.Contains("Score: 3", output);
        Assert.Contains("Fx_Score(Clone): +2", output);
        Assert.True(GameObject.Find("Level0").activeInHierarchy);
        Run("wait 1.5");
        Assert.Same(next, Level());
    }

    [Fact]
    public void ComboFillsTheMeterThenShowsFireAndEndsWithALostBall()
    {
        Start();
        Play();
        PassLevel();
        // Each passed level fills a third of the meter; the third pass shows x3 and Fx_LightBall.
        Assert.Equal(1 / 3f, Get<Image>("FireBallFill").fillAmount, 3);
        PassLevel();
        Assert.Equal(2 / 3f, Get<Image>("FireBallFill").fillAmount, 3);
        Assert.Contains("FireBallText: x3", PassLevel());
        Assert.NotNull(GameObject.Find("Fx_LightBall"));
        // Sampling the background's red channel every 0.1 s for 0.6 s gives exactly two values, so
        // the fire mode flashes between two colours.
        var colors = new HashSet<float>();
        for (var i = 0; i < 6; i++)
        {
            Run("wait 0.1");
            colors.Add(Get<Renderer>("Bg").material.color.r);
        }
        Assert.Equal(2, colors.Count);
        Assert.Contains("FireBallText: \n", LoseBall());
        Assert.Equal(0, Get<Image>("FireBallFill").fillAmount);
        Assert.Null(GameObject.Find("Fx_LightBall"));
    }

    [Fact]
    public void CoinAddsToTheBalanceAndTheTotal()
    {
        Start(("Coins", 4), ("TotalCoins", 9));
        Play();
        Assert.Contains("Coins: 5", Run("tap", "wait 1", "hit Coin"));
        Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(10, PlayerPrefs.GetInt("TotalCoins"));
        // Second run: 14 coins minus the 10-coin first extra ball leaves 4, and one coin brings
        // the balance to 5.
        Start(("Coins", 14));
        GameOver();
        Run("tap AddBall", "wait 3", "tap", "wait 1", "hit Coin");
        Assert.Equal(5, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void BestScoreIsSavedOnlyWhenPassed()
    {
        Start(("HightScore", 1));
        Play();
        // A score of 1 only ties the saved best of 1 and leaves it; the second pass, scoring 2,
        // saves it.
        PassLevel(false);
        Assert.Equal(1, PlayerPrefs.GetInt("HightScore"));
        PassLevel(false);
        Assert.Equal(2, PlayerPrefs.GetInt("HightScore"));
    }

    [Fact]
    public void LastBallLostShowsTheExtraBallPanel()
    {
        // Each game over raises Rate by one (3 to 4); the prompt object is absent at this count.
        Start(("HightScore", 7), ("Rate", 3));
        var output = GameOver();
        Assert.True(GameObject.Find("GUI_ExtraBall").activeInHierarchy);
        Assert.Null(GameObject.Find("ModelBall(Clone)"));
        Assert.Equal("7", Get<TextMesh>("HightScore").text);
        Assert.Equal("0", Get<TextMesh>("MyScore").text);
        Assert.Equal(0, PlayerPrefs.GetInt("LastScore", -1));
        Assert.Equal(4, PlayerPrefs.GetInt("Rate"));
        Assert.Null(GameObject.Find("Rate"));
    }

    [Fact]
    public void ExtraBallsCostTheirPriceAndDoubleIt()
    {
        // Prices double after each purchase, 10, 20, 40, so coins go 70 → 60 → 40 → 0; the next
        // 80-coin price is unaffordable, the button turns Disabled and tapping it prints nothing.
        Start(("Coins", 70));
        GameOver();
        var output = Run("tap AddBall", "wait 3");
        Assert.Contains("Coins: 60", output);
        Assert.Contains("BallsText: 2", output);
        Assert.Contains("AddBallPrice: 20", output);
        Assert.False(GameObject.Find("GUI_ExtraBall"));
        LoseBall(); LoseBall(); LoseBall();
        Assert.Contains("Coins: 40", Run("tap AddBall", "wait 3"));
        LoseBall(); LoseBall(); LoseBall();
        Assert.Contains("Coins: 0", Run("tap AddBall", "wait 3"));
        LoseBall(); LoseBall(); LoseBall();
        Assert.Equal("Disabled", Mat("AddBall"));
        Assert.Equal("", Run("tap AddBall", "wait 3"));
    }

    [Fact]
    public void TooFewCoinsForAnExtraBallOpenTheCoinPage()
    {
        // 9 coins are short of the 10-coin price, so the coin page slides in to x = 0 and the
        // balance stays unchanged.
        Start(("Coins", 9));
        GameOver();
        var output = Run("tap AddBall", "wait 1");
        Assert.Contains("sound slide", output);
        Assert.Equal(0, GameObject.Find("CoinPage").transform.position.x, 3);
        Assert.Equal(9, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void RestartLoadsTheGameAgain()
    {
        Start();
        GameOver();
        Assert.Contains("scene game", Run("tap Restart", "wait 1.1"));
        Assert.NotNull(GameObject.Find("Play"));
    }

    [Fact]
    public void StoreUnlocksDefaultsThenSellsItemsForTheirPrice()
    {
        // Opening the store sets Ball1 and Bg1 to 2; buying Ball2 for 50 makes it 2 and drops
        // Ball1 to 1, while an unbought item such as Bg2 stays 0.
        Start(("Coins", 50));
        Run("tap StoreBtn", "wait 1");
        Assert.Equal(2, PlayerPrefs.GetInt("Ball1"));
        Assert.Equal(2, PlayerPrefs.GetInt("Bg1"));
        var output = Run("tap Ball2", "wait 1");
        Assert.Contains("StoreCoins: 0", output);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(2, PlayerPrefs.GetInt("Ball2"));
        Assert.Equal(1, PlayerPrefs.GetInt("Ball1"));
        Assert.Equal("Ball2Selected", Mat("Ball2"));
        Play();
        Assert.Equal("Ball2Mat", Mat("ModelBall(Clone)"));
    }

    [Fact]
    public void StoreSwitchesPagesAndSendsShortBuyersToTheCoinPage()
    {
        Start(("Coins", 49));
        // The tabs move the Store along z: the backgrounds page sits at z 1 and the balls page at
        // z 0.
        Run("tap StoreBtn", "wait 1", "tap BgTab", "wait 1");
        Assert.Equal(1, GameObject.Find("Store").transform.position.z, 3);
        Run("tap BallsTab", "wait 1");
        Assert.Equal(0, GameObject.Find("Store").transform.position.z, 3);
        // With 49 coins, Bg2 is not bought and the coin page opens instead.
        Run("tap Bg2", "wait 1");
        Assert.Equal(0, PlayerPrefs.GetInt("Bg2"));
        Assert.Equal(0, GameObject.Find("CoinPage").transform.position.x, 3);
    }

    [Fact]
    public void Pol1GivesEachLostBallANewTexture()
    {
        // After pol1 is bought, the three balls that follow each loss show at least two different
        // textures.
        Start(("Coins", 100));
        Run("tap StoreBtn", "wait 1", "tap pol1", "wait 1");
        Play();
        var textures = new HashSet<string>();
        for (var i = 0; i < 3; i++)
        {
            LoseBall();
            textures.Add(Get<Renderer>("ModelBall(Clone)").material.mainTexture.name);
        }
        Assert.True(textures.Count > 1);
    }

    [Fact]
    public void BuyingCoinsIsNeverPaidAndNoAdsStaysGrey()
    {
        Start(("Coins", 3));
        Assert.Contains("purchase BuyCoins: not paid", Run("tap BuyCoins", "wait 1"));
        Assert.Equal(3, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("Grey", Mat("NoAds"));
        Assert.Equal("", Run("tap NoAds", "wait 1"));
    }

    [Fact]
    public void StatisticsShowTheSavedValues()
    {
        // StatVisits reads 1 because Start cleared prefs and this launch counted the only visit.
        Start(("LastScore", 4), ("HightScore", 8), ("Coins", 3), ("TotalCoins", 12), ("Plays", 6));
        var output = Run("tap StatsBtn");
        foreach (var line in new[] { "StatLastScore: 4", "StatBestScore: 8", "StatCoins: 3", "StatTotalCoins: 12", "StatVisits: 1", "StatPlays: 6" })
            Assert.Contains(line, output);
    }

    [Fact]
    public void SoundAndVibrationTogglesAreSavedAndReadBack()
    {
        Start();
        // Turning sound off sets the listener volume to 0; both toggles save 0, and the reads
        // default to 1 when a key is missing.
        Run("tap Sound", "wait 1", "tap Vibration", "wait 1");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("Vibration", 1));
        // The host is replaced without Start, so the saved toggles survive and are read back at
        // launch.
        host = new Host();
        Run("wait 0.1");
        Assert.Equal(0, AudioListener.volume);
        Play();
        Assert.DoesNotContain("vibrate", LoseBall());
        // Fresh prefs: the first Vibration tap switches it off, and the second switches it on and
        // vibrates at once.
        Start();
        Run("tap Vibration", "wait 1.1");
        Assert.Contains("vibrate", Run("tap Vibration"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void RatePromptOpensTheStorePageAndIsNotShownAgain()
    {
        // Each of the three answers sets Rate to -1, moves the prompt off x = 0 and keeps it from
        // appearing again after later game overs and a restart.
        foreach (var answer in new[] { "RateSure", "RateNo", "RateNotNow" })
        {
            Start(("Rate", 15), ("Coins", 20));
            GameOver();
            Assert.True(GameObject.Find("Rate").activeInHierarchy);
            var output = Run("tap " + answer, "wait 1.6");
            // Only RateSure opens the store URL.
            Assert.Equal(answer == "RateSure", output.Contains("open URL market://details"));
            Assert.Equal(-1, PlayerPrefs.GetInt("Rate"));
            Assert.NotEqual(0, GameObject.Find("Rate").transform.position.x);
            Run("tap AddBall", "wait 3");
            LoseBall(); LoseBall(); LoseBall();
            Assert.True(GameObject.Find("GUI_ExtraBall").activeInHierarchy);
            Assert.Equal(-1, PlayerPrefs.GetInt("Rate"));
            Run("tap Restart", "wait 1.1");
            GameOver();
            Assert.Null(GameObject.Find("Rate"));
            Assert.Equal(-1, PlayerPrefs.GetInt("Rate"));
        }
    }

    [Fact]
    public void LeaderBoardSignsInTakesTheScoreAndShowsTheBoard()
    {
        Start();
        // Sign-in is reported about a second after launch.
        Assert.Contains("leaderboard: signed in", Run("wait 1.1"));
        Assert.Contains("leaderboard: ", Run("tap LeaderBoard", "wait 1"));
        Play();
        PassLevel(false);
        // One passed level without the box and four lost balls end the game with score 1, which
        // Submit sends.
        LoseBall(); LoseBall(); LoseBall(); LoseBall();
        var output = Run("tap Submit", "wait 1.1");
        Assert.Contains("leaderboard: 1 submitted", output);
        Assert.Contains("leaderboard: 1\n", output);
    }

    [Fact]
    public void MoreGamesOpensThePublisherPage()
    {
        Start();
        Assert.Contains("open URL market://search", Run("tap MoreGames"));
    }

    [Fact]
    public void MovingPartsAndEffects()
    {
        Start();
        var output = Run("tap Play");
        Assert.Contains("sound click", output);
        Assert.NotEqual(0, GameObject.Find("Play").transform.position.x);
        Run("wait 3");
        var mover = GameObject.Find("Mover").transform;
        // Each wait's output is prepended to the x value before parsing, so any text printed
        // during the waits makes float.Parse fail; 50 samples across one second span 2 units.
        var xs = Enumerable.Range(0, 50).Select(_ => Run("wait 0.02") + mover.position.x).Select(float.Parse).ToList();
        Assert.Equal(2, xs.Max() - xs.Min(), 1);
        Run("wait 0.98");
        // About two seconds after the first sample, the mover is back at that sample's x, so its
        // motion repeats.
        Assert.Equal(xs[0], mover.position.x, 2);
        Run("tap", "wait 1", "hit Box", "wait 1.5");
        var spikes = GameObject.Find("Spikes").transform;
        var y = spikes.position.y;
        // Touching the spikes with the mover raises them by 0.4 within 0.5 s, and they are back
        // down by 1.1 s.
        Run("touch Mover Spikes", "wait 0.5");
        Assert.Equal(y + 0.4f, spikes.position.y, 1);
        Run("wait 0.6");
        Assert.Equal(y, spikes.position.y, 2);
        Assert.Contains("sound whooshOut", Run("hit MovingSound", "wait 0.2"));
        Assert.Equal(0.975f, Get<AudioSource>("MovingSound").volume, 3);
        // Coin and bonus effects appear on the hit and are gone 1.1 s later.
        Run("hit Coin");
        Assert.NotNull(GameObject.Find("Fx_Coin"));
        Assert.NotNull(GameObject.Find("Fx_Bonus(Clone)"));
        Run("wait 1.1");
        Assert.Null(GameObject.Find("Fx_Coin"));
        Assert.Null(GameObject.Find("Fx_Bonus(Clone)"));
    }

    [Fact]
    public void BackKeyQuits()
    {
        Start();
        // The back key prints "quit" and sets the host's Quit flag.
        Assert.Contains("quit", Run("back"));
        Assert.True(host.Quit);
    }

    [Fact]
    public async Task LevelsNeverRepeatAndTheRangeWidens()
    {
        Start();
        // Random here is UnityEngine.Random; seed 1 makes the level sequence repeat from run to
        // run.
        Random.InitState(1);
        Play();
        var seen = new List<int> { 0 };
        // The passes run on a worker task with a 60 s limit, so a level picker that never settles
        // fails the test instead of hanging it.
        var passing = Task.Run(() =>
        {
            for (var i = 0; i < 50; i++)
            {
                PassLevel();
                // Substring(5) drops the "Level" prefix and keeps the number.
                seen.Add(int.Parse(Level().name.Substring(5)));
            }
        });
        Assert.True(await Task.WhenAny(passing, Task.Delay(60000)) == passing, "the game froze picking a level");
        // Of the first 50 levels, Level0 included, none repeats, and the 51st level differs from
        // the 50th.
        Assert.Equal(50, seen.Take(50).Distinct().Count());
        Assert.NotEqual(seen[49], seen[50]);
        // The first seven levels come from 0–9 and the first seventeen from 0–39; the eighth is
        // already at least 10, and some later level reaches 40 or more.
        Assert.All(seen.Take(7), n => Assert.InRange(n, 0, 9));
        Assert.All(seen.Take(17), n => Assert.InRange(n, 0, 39));
        Assert.InRange(seen[7], 10, 39);
        Assert.Contains(seen.Skip(17), n => n >= 40);
        Assert.Equal("9", Get<TextMesh>("BallsText").text);
    }
}
