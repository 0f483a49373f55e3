/*
 * Runs the console example's typed commands under xUnit and checks the scenes, panels, health,
 * coins and ads that result. xUnit makes a new class instance for each test, and its constructor
 * routes console output into a StringWriter and calls Game.Start, so each test begins on the main
 * menu after one frame. Tests type lines through Game.Step as a user would, then read state back
 * through GameObject.Find, the Status line and counts of logged messages. Engine state such as
 * PlayerPrefs and the rewarded-ad instance is static and shared, so tests run one at a time and
 * reset the keys they check.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    /// <summary>
    /// Collects everything Debug prints, including Start's own logs, so Count can search it.
    /// </summary>
    StringWriter output = new StringWriter();

    public JobTests()
    {
        Console.SetOut(output);
        Game.Start();
    }

    static void Type(params string[] lines) => lines.ToList().ForEach(Game.Step);
    /// <summary>
    /// Goes menu, then level select, then LevelOpen with the name as its argument. The load is
    /// recorded by that SendMessage and carried out by the frame Step runs right after it, so the
    /// level is built and started before any of the extra lines.
    /// </summary>
    static void Level(string name, params string[] lines) => Type(new[] { "Menu PlayButton", "LevelSelect LevelOpen " + name }.Concat(lines).ToArray());
    static bool Showing(string name) => GameObject.Find(name) != null;
    /// <summary>
    /// The second " | " part of Status is always the "showing" list.
    /// </summary>
    static string Shown() => Game.Status().Split(" | ")[1];
    static player Player => GameObject.Find("Player").GetComponent<player>();
    static Text Text(string name) => GameObject.Find(name).GetComponent<Text>();
    static bool On(string button) => GameObject.Find(button).GetComponent<Button>().interactable;
    static int Particles => GameObject.scene.Count(o => o.name == "hpDownParticle(Clone)");
    /// <summary>
    /// The pattern is a regular expression, so "?" and "." must be escaped, as the store address
    /// check does.
    /// </summary>
    int Count(string pattern) => Regex.Matches(output.ToString(), pattern).Count;

    [Fact]
    public void MainMenuPopupsOpenAndBackToMenuClosesThem()
    {
        Assert.Equal("showing MenuButton", Shown());
        Type("Menu settButton");
        Assert.Equal("showing SettPopUp", Shown());
        Type("Menu InfoButton", "Menu QuitButton");
        Assert.Equal("showing QuitPopUp InfoPopUp", Shown());
        Type("Menu BackToMenu");
        Assert.Equal("showing MenuButton", Shown());
    }

    [Fact]
    public void QuitAsksFirstThenEndsTheProgram()
    {
        Type("Menu QuitButton");
        Assert.True(Showing("QuitPopUp") && !Game.quit);
        Type("Menu QuitIsYesButton");
        Assert.True(Game.quit);
    }

    [Fact]
    public void RateOpensTheStoreAddress()
    {
        Type("Menu Rate");
        Assert.Equal(1, Count("OpenURL market://details\\?id="));
    }

    /// <summary>
    /// Calls SendMessage and RunFrame directly, to show that the scene is still MainMenu until the
    /// next frame has run.
    /// </summary>
    [Fact]
    public void PlayAndYazLoadTheLevelSelectOnTheNextFrame()
    {
        foreach (var tap in new[] { "PlayButton", "yaz" })
        {
            Game.Start();
            GameObject.Find("Menu").SendMessage(tap);
            Assert.Equal("MainMenu", Application.loadedLevelName);
            PlayerLoop.RunFrame();
            Assert.Equal("yazLevelSelect", Application.loadedLevelName);
        }
    }

    /// <summary>
    /// Three Next presses from page one stop at page three. Back, Back, Next from page two goes to
    /// one, stays at one, then returns to two.
    /// </summary>
    [Fact]
    public void LevelSelectPagesStayBetweenOneAndThree()
    {
        Type("Menu PlayButton");
        Assert.True(Shown() == "showing LevelOnePanel" && !On("BackButton") && On("NextButton"));
        Type("LevelSelect NextButton", "LevelSelect NextButton", "LevelSelect NextButton");
        Assert.True(Shown() == "showing LevelThreePanel" && On("BackButton") && !On("NextButton"));
        Type("LevelSelect BackButton");
        Assert.True(Shown() == "showing LevelTwoPanel" && On("BackButton") && On("NextButton"));
        Type("LevelSelect BackButton", "LevelSelect BackButton", "LevelSelect NextButton");
        Assert.Equal("showing LevelTwoPanel", Shown());
    }

    /// <summary>
    /// "9" is not in the build list, so LoadLevel logs an error and the level select stays loaded.
    /// </summary>
    [Fact]
    public void LevelOpenLoadsOnlyBuiltScenesAndBackGoesToTheMenu()
    {
        Level("9");
        Assert.True(Application.loadedLevelName == "yazLevelSelect" && Count("Error: Scene 9 is not") == 1);
        Type("LevelSelect BackMainMenu");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Level("2");
        Assert.Equal("2", Application.loadedLevelName);
    }

    /// <summary>
    /// Each frame is 0.02 s of game time at full speed. A second jump in mid-air adds nothing, so
    /// gravity pulls the speed below 14.5. Two hundred frames (4 s) give the body time to land
    /// before it is pushed up again.
    /// </summary>
    [Fact]
    public void AxisMovesAndJumpPushesUpOnlyFromRest()
    {
        Level("1", "Player StarPlayButton", "move 1", "wait 1", "jump");
        var body = GameObject.Find("Player").GetComponent<Rigidbody2D>();
        Assert.True(body.velocity.x == 5 && Math.Abs(body.velocity.y - 14.6f) < 1e-3);
        Type("jump");
        Assert.True(body.velocity.y < 14.5f);
        Type("wait 200", "Player Zipla");
        Assert.True(body.velocity.y > 14);
    }

    [Fact]
    public void StartPanelFreezesUntilPlayAndPauseFreezesAgain()
    {
        Level("1");
        Assert.True(Showing("StarPanel") && !Showing("CharCanvas") && Time.timeScale == 0);
        Assert.True(Text("hpText").text == "%100" && Text("GoldText").text == "0");
        Type("Player StarPlayButton");
        Assert.True(Showing("CharCanvas") && Time.timeScale == 1);
        Type("Player PauseGame");
        Assert.True(Showing("PauseMenu") && !Showing("CharCanvas") && Time.timeScale == 0);
        Type("Player BackToGameButton");
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HealthShowsRedAtTwentyFiveAndZeroWhenDeadUntilRaised()
    {
        Level("1", "Player StarPlayButton");
        Player.hp = 26;
        Type("wait 1");
        Assert.Equal("black", Text("hpText").color.name);
        Player.hp = 25;
        Type("wait 1");
        Assert.Equal("red", Text("hpText").color.name);
        Player.hp = -5;
        Type("wait 2");
        Assert.True(Text("hpText").text == "%0" && Showing("DeadPanel"));
        Player.DeadPanel.SetActive(false);
        Type("wait 1");
        Assert.True(Showing("DeadPanel"));
        Player.DeadPanel.SetActive(false);
        Player.hp = 1;
        Type("wait 1");
        Assert.False(Showing("DeadPanel"));
    }

    /// <summary>
    /// Water object "1" matches WaterRespawn1, placed at x = 40.
    /// </summary>
    [Fact]
    public void EnemiesCostHealthAndWaterRespawns()
    {
        Level("1", "Player StarPlayButton", "touch Enemy");
        Assert.True(Player.hp == 99 && Particles == 1);
        Type("touch Spikes");
        Assert.True(Player.hp == 0 && Showing("DeadPanel") && Time.timeScale == 0);
        Type("touch 1");
        Assert.Equal(40f, Player.transform.position.x);
    }

    /// <summary>
    /// Nine coins show as "90" and leave the door locked; the tenth lets the door finish the level.
    /// </summary>
    [Fact]
    public void TenCoinsOpenTheDoorAndNinetyDoNot()
    {
        Level("1", Enumerable.Range(1, 9).Select(i => "touch Gold" + i).Append("touch DoorLock").Append("touch Door").ToArray());
        Assert.True(Text("GoldText").text == "90" && Showing("DoorLock") && Showing("LvlBittiMiText") && !Showing("CompLvl"));
        Type("touch Gold10", "touch Door");
        Assert.True(!Showing("DoorLock") && Showing("CompLvl"));
    }

    /// <summary>
    /// Paused frames add no game time, so the 200 waits count for nothing. The resume frame plus 98
    /// more come to 1.98 s, short of two seconds; two more frames pass it.
    /// </summary>
    [Fact]
    public void DoorLockMessageLastsTwoSecondsOfGameTime()
    {
        Level("1", "Player StarPlayButton", "Player PauseGame", "touch DoorLock", "wait 200", "Player BackToGameButton", "wait 98");
        Assert.True(Showing("LvlBittiMiText"));
        Type("wait 2");
        Assert.False(Showing("LvlBittiMiText"));
    }

    /// <summary>
    /// The keys are reset first because PlayerPrefs survives from earlier tests.
    /// </summary>
    [Fact]
    public void AfterTheLevelButtonsStoreTheNextLevelKeyAndLoad()
    {
        PlayerPrefs.SetInt("2", 0);
        PlayerPrefs.SetInt("3", 0);
        Level("1", "Player End_Level_Go_Next_Level_Button");
        Assert.True(Application.loadedLevelName == "2" && PlayerPrefs.GetInt("2") == 1 && Count("Unity ad gecis: Finished") == 1);
        Type("Player CompLvlNextButton");
        Assert.True(Application.loadedLevelName == "yazLevelSelect" && PlayerPrefs.GetInt("3") == 1);
        Type("LevelSelect LevelOpen 3", "Player StarPlayButton", "touch Enemy", "Player RetrtLvlButton");
        Assert.True(Application.loadedLevelName == "3" && Player.hp == 100);
        Type("Player LvlSelectMenuButton");
        Assert.Equal("yazLevelSelect", Application.loadedLevelName);
    }

    [Fact]
    public void RockFallsOnTriggerAndHurtsWhileOverlapping()
    {
        Level("1", "Player StarPlayButton", "touch RockTrigger");
        Assert.False(GameObject.Find("Rock").GetComponent<HingeJoint2D>().enabled);
        Type("touch Rock", "touch Rock");
        Assert.True(Player.hp == 98 && Particles == 2);
    }

    [Fact]
    public void MaceKills()
    {
        Level("1", "Player StarPlayButton", "touch Mace");
        Assert.True(Player.hp == 0 && Showing("DeadPanel"));
    }

    /// <summary>
    /// (20, 0.04) is 0.04 along from the first waypoint toward the second: MoveSpeed 2 times one
    /// 0.02 s frame. After 160 more frames the saw has covered more than the 6 units to the last
    /// waypoint (2 up, then 4 across), so it is heading back to index 0, below y = 2.
    /// </summary>
    [Fact]
    public void SawFollowsWaypointsAndGoesBackToTheFirst()
    {
        Level("1", "Player StarPlayButton", "wait 1");
        var saw = GameObject.Find("Saw").GetComponent<sawAI>();
        Assert.Equal("(20, 0.04)", saw.transform.position.ToString());
        Type("wait 160");
        Assert.True(saw.WaypointIndex == 0 && saw.transform.position.y < 2);
    }

    /// <summary>
    /// Touching the Crate with the Player leaves it in place; only the object tagged Destroy
    /// removes it.
    /// </summary>
    [Fact]
    public void OnlyATaggedColliderRemovesTheObject()
    {
        Level("1", "touch Crate");
        Assert.True(Showing("Crate"));
        Type("touch Crate Bomb");
        Assert.False(Showing("Crate"));
    }

    [Fact]
    public void UnityAdsRewardBoostAndContinue()
    {
        Level("1");
        Assert.True(On("BoostHpADSButton") && On("ContAdsButton"));
        Type("Ads ShowAdStart");
        Assert.True(!Showing("StarPanel") && Player.hp == 200);
        Type("touch Mace", "Ads ShowAdCont");
        Assert.True(!Showing("DeadPanel") && Player.hp == 100);
    }

    /// <summary>
    /// Without initialization Advertisement.IsReady is false and Show reports Failed, so neither
    /// reward is given and both buttons are turned off.
    /// </summary>
    [Fact]
    public void AFailedUnityAdRewardsNothing()
    {
        Level("1");
        Advertisement.isInitialized = false;
        Type("Ads ShowAdStart");
        Assert.True(Showing("StarPanel") && Player.hp == 100 && !On("BoostHpADSButton") && !On("ContAdsButton"));
    }

    /// <summary>
    /// AdMob events come one frame after Show, and Step has run that frame before the checks.
    /// IsLoaded being true again shows the video was requested once more.
    /// </summary>
    [Fact]
    public void AdMobRewardBoostAndContinue()
    {
        Level("2");
        Assert.True(On("BoostHpADSButton") && On("ContAdsButton"));
        Type("Ads ReklamButton");
        Assert.True(!Showing("StarPanel") && Player.hp == 200 && RewardBasedVideoAd.Instance.IsLoaded());
        Type("touch Mace", "Ads ContAdsButton");
        Assert.True(!Showing("DeadPanel") && Player.hp == 100);
    }

    /// <summary>
    /// Showing the rewarded video again without pressing the button leaves hp at 200.
    /// </summary>
    [Fact]
    public void AnAdMobRewardIsGrantedOnceAPress()
    {
        Level("2", "Ads ReklamButton");
        RewardBasedVideoAd.Instance.Show();
        Type("wait 1");
        Assert.Equal(200, Player.hp);
    }

    /// <summary>
    /// The two calls run in the same frame. The first plays the loaded interstitial and clears its
    /// loaded flag, so the second shows nothing. The frame that follows brings the close event, and
    /// a second load follows.
    /// </summary>
    [Fact]
    public void InterstitialShowsWhenLoadedAndNextLevelStoresTheKey()
    {
        Level("2");
        GameObject.Find("Ads").SendMessage("retrtLvlButton");
        GameObject.Find("Ads").SendMessage("retrtLvlButton");
        Assert.Equal(1, Count("Interstitial ad shown"));
        Type("wait 1");
        Assert.True(Application.loadedLevelName == "2" && Count("Interstitial ad loaded") == 2);
        PlayerPrefs.SetInt("3", 0);
        Type("Ads nextLevelIns");
        Assert.True(Application.loadedLevelName == "3" && PlayerPrefs.GetInt("3") == 1);
    }
}
