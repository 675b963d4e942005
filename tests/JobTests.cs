/*
 * Runs the game's jobs through the scenes Game builds, using the console's own commands, and
 * checks the save, the boost and the widgets. xUnit makes a new JobTests for each test, so each
 * test gets a new Game over fresh default data. Singletons, the ad flags, the save folder and the
 * stub's frame list stay static. Behaviours of earlier tests' games keep receiving frames, and
 * MonoSingleton instances point at the newest game. Timed credits are checked on both sides of
 * their flight by splitting the waits.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using welvabex;
using Xunit;

/// <summary>
/// The jobs through the scenes that example/ builds, driven by its commands: taps and frames.
/// </summary>
public class JobTests
{
    Game game;
    StackBall_GameData data;

    public JobTests()
    {
        // Set before the data singleton is first made, so its save file and each new
        // StackBall_DataManager() in the asserts use this per-process temp folder.
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "StackBallTests" + Environment.ProcessId));
        // Replaces whatever the singleton loaded with defaults; data is the same object the game
        // changes, so the asserts see those changes.
        data = Singleton<StackBall_DataManager>.Instance.data = new StackBall_GameData();
        GameDataCol.Instance.IncomeBeiShu_XianShi = 0;
        // Ads are ready and watched unless a test sets otherwise.
        LyAds.ready = LyAds.watched = true;
        game = new Game();
    }

    void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            game.Run(line);
        }
    }

    T Panel<T>()
    {
        return game.panels.Values.OfType<T>().First();
    }

    void AwayOnIncomeTen(long seconds)
    {
        data.currentIncome = "10";
        // The exit time is a decimal string of Unix seconds, that many seconds before now.
        data.LastExitTimeChou = GameDataCol.Instance.GetWorldTime() - seconds + "";
    }

    long SecondsLeft()
    {
        return GameDataCol.Instance.ShouYiEndTime - GameDataCol.Instance.GetTimeChuo();
    }

    [Fact]
    public void ReviewPaysTwentyDiamondsSavedAndHides()
    {
        // The store stub calls back at once, so the reward lands within the click, and a new
        // manager reading the file then checks the save.
        Run("open CommentPanel", "click CommentPanel commentBtn");
        Assert.Equal(20, data.diamondCount);
        Assert.Equal(20, new StackBall_DataManager().data.diamondCount);
        Assert.False(Panel<StackBall_CommentPanel>().gameObject.activeSelf);
    }

    [Fact]
    public void DoubleIncomeBoughtWithDiamondsThenExtendedThenRefused()
    {
        // 45 diamonds go to 25, then to 5, and with 5 left the third buy is refused.
        data.diamondCount = 45;
        Run("open DoubleIncomePanel", "click DoubleIncomePanel accelerateByDia");
        Assert.Equal(25, data.diamondCount);
        Assert.Equal(1, GameDataCol.Instance.IncomeBeiShu_XianShi);
        // Each buy adds 60 s, and the range allows one clock second between buying and asserting.
        Assert.InRange(SecondsLeft(), 59, 60);
        Assert.False(Panel<StackBall_DoubleIncomePanel>().ufoBtn.activeSelf);

        Run("open DoubleIncomePanel", "click DoubleIncomePanel accelerateByDia");
        Assert.Equal(5, data.diamondCount);
        Assert.InRange(SecondsLeft(), 119, 120);

        Run("open DoubleIncomePanel", "click DoubleIncomePanel accelerateByDia");
        Assert.Equal(5, data.diamondCount);
        Assert.InRange(SecondsLeft(), 119, 120);
        // The tip shows UITipCol's text at index 1.
        Assert.Equal("钻石不足", Panel<UITipCol>().txtInfo.text);
        Assert.True(Panel<UITipCol>().gameObject.activeSelf);
    }

    [Fact]
    public void DoubleIncomeVideoClosedUnwatchedPaysNothingAndBringsMusicBack()
    {
        // Ready but not watched, so the close callback gets false.
        Run("ads unwatched", "open DoubleIncomePanel", "click DoubleIncomePanel accelerateByVideo");
        Assert.Equal(0, GameDataCol.Instance.IncomeBeiShu_XianShi);
        Assert.Equal(1, Panel<AudioManager>().musicSource.volume);
        Assert.True(Panel<StackBall_DoubleIncomePanel>().gameObject.activeSelf);
    }

    [Fact]
    public void VideoButtonsHiddenWhenNoAdIsReady()
    {
        // No ad is ready before the three panels open.
        Run("ads none", "open DoubleIncomePanel", "open LiXianPanel", "open FailPanel");
        Assert.False(Panel<StackBall_DoubleIncomePanel>().accelerateByVideo.gameObject.activeSelf);
        Assert.False(Panel<StackBall_LiXianPanel>().btnVideoSanBei.gameObject.activeSelf);
        Assert.False(Panel<StackBall_FailPanel>().btnSanBei.gameObject.activeSelf);
    }

    [Fact]
    public void LevelFailedClaimFliesCreditsSavesAndRestarts()
    {
        Run("set GamePanel imgLvSld 0.5", "open FailPanel");
        StackBall_FailPanel fail = Panel<StackBall_FailPanel>();
        Assert.Equal("X1", fail.txtGetDiamond.text);
        Run("click FailPanel btnLingQu");
        Assert.False(fail.btnSanBei.interactable);
        // 58 frames (0.906 s) show nothing yet; 6 more make 64 frames, or 1 s, and the diamond has
        // landed.
        Run("wait 0.9");
        Assert.Equal(0, data.diamondCount);
        Run("wait 0.1");
        Assert.Equal(1, data.diamondCount);
        Assert.Equal(1, new StackBall_DataManager().data.diamondCount);
        Assert.False(fail.gameObject.activeSelf);
        Assert.Equal(0, Panel<StackBall_GamePanel>().imgLvSld.fillAmount);
    }

    /// <summary>
    /// The offer changes between 0.33 and 0.34 and between 0.66 and 0.67.
    /// </summary>
    [Theory]
    [InlineData("0.33", "X0")]
    [InlineData("0.34", "X1")]
    [InlineData("0.66", "X1")]
    [InlineData("0.67", "X2")]
    public void LevelFailedPaysByProgress(string progress, string offer)
    {
        Run("set GamePanel imgLvSld " + progress, "open FailPanel");
        Assert.Equal(offer, Panel<StackBall_FailPanel>().txtGetDiamond.text);
    }

    [Fact]
    public void LevelFailedWithNothingToPayRestartsAtOnce()
    {
        // 0.2 offers X0, so the claim restarts the level with no flight or wait.
        Run("set GamePanel imgLvSld 0.2", "open FailPanel", "click FailPanel btnLingQu");
        Assert.False(Panel<StackBall_FailPanel>().gameObject.activeSelf);
        Assert.Equal(0, Panel<StackBall_GamePanel>().imgLvSld.fillAmount);
    }

    [Fact]
    public void ThreeTimesVideosPayThreeTimes()
    {
        // At income 10, 5400 s away pays 10800; the video triples that to 32400 and the level
        // offer of 1 diamond to 3.
        AwayOnIncomeTen(5400);
        Run("set GamePanel imgLvSld 0.5", "open FailPanel", "click FailPanel btnSanBei");
        Assert.False(Panel<StackBall_FailPanel>().btnLingQu.interactable);
        // The offline panel is opened and closed once before the away time that is checked, as in
        // the offline income test.
        Run("open LiXianPanel", "click LiXianPanel btnClose");
        AwayOnIncomeTen(5400);
        Run("open LiXianPanel", "click LiXianPanel btnVideoSanBei", "wait 1");
        Assert.Equal(3, data.diamondCount);
        Assert.Equal("32400", data.coinsCount);
    }

    [Fact]
    public void InLevelResetsShowsTheHintOnceAndGoesBack()
    {
        StackBall_GamePanel panel = Panel<StackBall_GamePanel>();
        data.currentLv = 3;
        panel.txtCurrentScore.text = "15";
        Run("set GamePanel imgLvSld 0.9");
        // Restarts with score 15, level 3 and fill 0.9 set beforehand.
        MonoSingleton<StackBall_GameManager>.Instance.OnReStartGame(EndGameType.Fail);
        Assert.Equal(new[] { "0", "3", "4" }, new[] { panel.txtCurrentScore.text, panel.txtCurrentLv.text, panel.txtNextLv.text });
        Assert.Equal(0, panel.imgLvSld.fillAmount);

        // At 0.7 the hint and its first tip show after 0.1 s; once hidden by hand, the hint stays
        // hidden through another 0.1 s.
        Run("set GamePanel imgLvSld 0.7", "wait 0.1");
        Assert.True(panel.flyImg.activeSelf && panel.flyImg.transform.GetChild(0).gameObject.activeSelf);
        panel.flyImg.SetActive(false);
        Run("wait 0.1");
        Assert.False(panel.flyImg.activeSelf);

        // backBtn resets the count and asks for the main scene, which the stub only records.
        Singleton<StackBall_DataManager>.Instance.currentCount = 5;
        Run("click GamePanel backBtn");
        Assert.Equal("StackBall_MainScence", SceneManager.requestedScene);
        Assert.Equal(0, Singleton<StackBall_DataManager>.Instance.currentCount);
    }

    [Fact]
    public void NewSkinShowsTheBallOfThePlayerLevelAndClaimsItOnce()
    {
        // Level 2 picks entry 2 of the ball table and the sprite named 2; opening the panel twice
        // still leaves one click listener.
        data.currentPlayerLV = 2;
        Run("open GetNewSkinPanel", "click GetNewSkinPanel btnLingQu", "open GetNewSkinPanel");
        StackBall_GetNewSkinPanel panel = Panel<StackBall_GetNewSkinPanel>();
        Assert.Equal(new[] { "2", "冰霜球", "寒冷的小球", "2" }, new[] { panel.txtSkinLv.text, panel.txtSkinName.text, panel.txtSkinInfo.text, panel.imgBall.overrideSprite.name });
        Assert.Equal("2", Panel<StackBall_MainPanel>().imgBall.overrideSprite.name);
        Assert.Single(((Delegate)typeof(UnityEngine.Events.UnityEvent).GetField("listeners", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel.btnLingQu.onClick)).GetInvocationList());
    }

    [Fact]
    public void PrizeShowsTheBallAndReceiveClosesTheLayer()
    {
        // typeID 0 with ballID 3 shows sprite 3 and hides the diamond image.
        Run("set GetPrizePanel typeID 0", "set GetPrizePanel ballID 3", "open GetPrizePanel");
        StackBall_GetPrizePanel panel = Panel<StackBall_GetPrizePanel>();
        Assert.Equal("飞碟", panel.ballName.text);
        Assert.Equal("3", panel.ballImg.overrideSprite.name);
        Assert.False(panel.diaImg.activeSelf);
        Run("click GetPrizePanel receiveBtn");
        Assert.False(panel.transform.parent.gameObject.activeSelf);
    }

    [Fact]
    public void OfflineIncomeShownShortAndCreditedOnceAfterTheFlight()
    {
        AwayOnIncomeTen(5400);
        Run("open LiXianPanel", "click LiXianPanel btnClose");
        AwayOnIncomeTen(5400);
        Run("open LiXianPanel");
        Assert.Equal("10.8K", Panel<StackBall_LiXianPanel>().txtMoney.text);
        // After 0.5 s, or 32 frames, the coins are not in; 0.2 s adds 13 frames, and by 45 frames
        // they are.
        Run("click LiXianPanel btnLingQu", "wait 0.5");
        Assert.Equal("0", data.coinsCount);
        Run("wait 0.2");
        Assert.Equal("10800", data.coinsCount);
        Assert.False(Panel<StackBall_LiXianPanel>().gameObject.activeSelf);
        // A new away time pays again: 10800 more makes 21600.
        AwayOnIncomeTen(5400);
        Run("open LiXianPanel", "click LiXianPanel btnLingQu", "wait 1");
        Assert.Equal("21600", data.coinsCount);
    }

    /// <summary>
    /// At income 10, 1800 s shows 3600 and 5400 s shows 10800, two coins a second; 36000 s gives
    /// only 43200, 100000 s gives 86400, and a negative time shows 0.
    /// </summary>
    [Theory]
    [InlineData(-100, "0")]
    [InlineData(1800, "3.6K")]
    [InlineData(36000, "43.2K")]
    [InlineData(100000, "86.4K")]
    public void OfflineTimeCountsByTier(int secondsAway, string shown)
    {
        AwayOnIncomeTen(secondsAway);
        Run("open LiXianPanel");
        Assert.Equal(shown, Panel<StackBall_LiXianPanel>().txtMoney.text);
    }

    /// <summary>
    /// 1234567 is 1.234567M, cut to 1.2M; ulong.MaxValue, about 1.8447e19, is divided six times to
    /// 18.44 and shows 18.4E.
    /// </summary>
    [Theory]
    [InlineData(999, "999")]
    [InlineData(1000, "1K")]
    [InlineData(7200, "7.2K")]
    [InlineData(1234567, "1.2M")]
    [InlineData(ulong.MaxValue, "18.4E")]
    public void NumberFormatUsesItsUnits(ulong num, string text)
    {
        Assert.Equal(text, Singleton<NumberCol>.Instance.NumberFormat(num));
    }
}
