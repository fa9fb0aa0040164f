/*
 * Plays the game through the host and helpers of the Play base class, one test per job. Each test
 * launches the game, sends user steps as strings to Do: clicks by button name, holds and waits in
 * seconds, keys, and "ad N" to answer an ad request. It then checks the screen text that Do and
 * host.Screen give back, the log that Log captures, and the values saved in PlayerPrefs.
 * PlayerPrefs and the manager singletons (GoldMgr.Instance, SkinMgr.Instance) carry state from one
 * launch to the next. That is why tests that preset prefs launch with StartGame(false), as the
 * cool-down test relies on.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played as a user plays it.
/// </summary>
public class JobTests : Play
{
    /// <summary>
    /// The splash holds for three seconds. At 2.9 s the screen is still the splash, and 0.6 s more
    /// (3.5 s in all) passes the mark. A first launch on cleared prefs starts at 20 gold and best
    /// 0, on level 1's road of 4 platforms, with car1. It saves Key_FirstEnterGame as 1 and a skin
    /// status of current skin 1 owning only skin 1.
    /// </summary>
    [Fact]
    public void Start_SplashHoldsThreeSecondsThenTheFirstLaunchShowsTheMainWindow()
    {
        PlayerPrefs.DeleteAll();
        // The host is made here, not through StartGame, so the test can step the clock through the
        // splash itself.
        host = new Host(null);
        host.Wait(2.9f);
        Assert.Equal("(splash)", host.Screen());
        host.Wait(0.6f);
        string screen = host.Screen();
        Assert.Contains("[Main]\n  gold: 20\n  best: 0\n  sound soundOn", screen);
        Assert.Contains("[FreeGold]\n  buttons: freeGold", screen);
        Assert.Contains("road: level 1, platform 1 of 4", screen);
        Assert.Contains("car: car1", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("Key_FirstEnterGame"));
        Assert.Equal("1:1, 1;", PlayerPrefs.GetString("Key_SkinStatus"));
    }

    /// <summary>
    /// Key_FirstEnterGame 1 marks a later launch, so the saved values are read rather than reset.
    /// These are 55 gold, best 9 stored as a string, sound off, and skin 4 owned and worn. The red
    /// dot shows because 55 gold affords an unowned skin. Level 2's road has 5 platforms.
    /// </summary>
    [Fact]
    public void Start_ALaterLaunchGoesOnFromTheSavedData()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Key_FirstEnterGame", 1);
        PlayerPrefs.SetInt("Key_curLevel", 2);
        PlayerPrefs.SetInt("Key_GoldCount", 55);
        PlayerPrefs.SetString("Key_historyMaxScore", "9");
        PlayerPrefs.SetString("Key_SkinStatus", "4:1, 1;4, 1;");
        PlayerPrefs.SetInt("Key_curSkinIndex", 4);
        PlayerPrefs.SetInt("Key_SoundEffectStatus", 0);
        string screen = StartGame(false);
        Assert.False(Launch.isFirstEnterGame);
        Assert.Contains("[Main]\n  gold: 55\n  best: 9\n  sound soundOff\n  redDot", screen);
        Assert.Contains("road: level 2, platform 1 of 5", screen);
        Assert.Contains("car: car4", screen);
    }

    /// <summary>
    /// 20 + 10 = 30 gold meets skin 2's price of 30, so the red dot appears. Clicking voice saves
    /// Key_SoundEffectStatus 0, and the M key's die clip then stays silent; a second click saves 1
    /// again.
    /// </summary>
    [Fact]
    public void MainWindow_TheSoundButtonTogglesTheEffectsAndTheRedDotShowsWhenTheGoldBuysASkin()
    {
        StartGame();
        GoldMgr.Instance.AddGold(10);
        string screen = Do("click voice");
        Assert.Contains("sound soundOff\n  redDot", screen);
        Assert.Equal(0, PlayerPrefs.GetInt("Key_SoundEffectStatus", 1));
        Assert.DoesNotContain("sound die", Log(() => Do("key M")));
        Assert.Contains("sound soundOn", Do("click voice"));
        Assert.Equal(1, PlayerPrefs.GetInt("Key_SoundEffectStatus"));
    }

    /// <summary>
    /// A 1.5 s hold stretches a bridge that spans the first gap, and 2.5 s of waiting lets the car
    /// cross. The score becomes 1 and the bar reads 33%, one of the three gaps between four
    /// platforms. The coins of the platform are added to the 20 starting gold.
    /// </summary>
    [Fact]
    public void PlayAStage_ABridgeThatReachesTheNextPlatformTakesTheCarAcross()
    {
        StartGame();
        string screen = Do("click start");
        Assert.Contains("touch area", screen);
        // The coin count is read from the screen's "with N coins" text, so the gold check does not
        // hang on a fixed number.
        int coins = int.Parse(Regex.Match(screen, @"with (\d+) coins").Groups[1].Value);
        string log = Log(() => screen = Do("hold 1.5", "wait 2.5"));
        Assert.Contains("score: 1\n", screen);
        Assert.Contains("coins: " + coins + "\n", screen);
        Assert.Contains("bar 33%", screen);
        Assert.Contains("score: +1", screen);
        Assert.Contains("road: level 1, platform 2 of 4, gap 5.0 then a platform 4.0 long with 3 coins, bridge 0.0", screen);
        Assert.Contains("camera at (0.0, 7.0, 0.0)", screen);
        Assert.Equal(20 + coins, GoldMgr.Instance.GetCoin);
        // The log keeps the order of events: stretch while held, the click on release, then brake,
        // safe and the coin pickup.
        Assert.Contains("sound stretch\nOnPointerClick\nsound brake\nsound safe\nsound eatCoin", log);
    }

    /// <summary>
    /// A 1 s hold gives a bridge too short for the first gap. By 0.7 s the die clip and the car's
    /// Die animation have played, and the camera shakes. At 1.5 s the revive panel counts 3 with no
    /// run coins. Two seconds later it reads 1, one step a second, and a restart button has joined.
    /// </summary>
    [Fact]
    public void Fall_ABridgeTooShortFallsAndTheRevivePanelCountsDown()
    {
        StartGame();
        string screen = null;
        string log = Log(() => screen = Do("click start", "hold 1", "wait 0.7"));
        Assert.Contains("sound die\nanimation car1(Clone): Die", log);
        Assert.Contains("car: car1 (crashed), camera at (0.0, 6.0, -8.0) shaking", screen);
        screen = Do("wait 0.8");
        Assert.Contains("ring", screen);
        Assert.Contains("countdown: 3\n  runCoins: 0\n  buttons: revive settle double", screen);
        screen = Do("wait 2");
        Assert.Contains("countdown: 1", screen);
        Assert.Contains("buttons: revive restart settle double", screen);
    }

    /// <summary>
    /// After one crossing, a 1 s hold falls. The revive ad (ad 1) puts the car back on platform 2
    /// with a fresh bridge beside the one already laid, so two Bridge objects exist. A 1.86 s hold
    /// then crosses the 5.0 gap, and the bar reads 67%, two of three gaps. The next fall offers no
    /// revive button, since revive is allowed once a run.
    /// </summary>
    [Fact]
    public void Revive_TheReviveAdBringsTheCarBackOnceARun()
    {
        StartGame();
        Do("click start", "hold 1.5", "wait 2.5", "hold 1", "wait 1.5", "click revive");
        string screen = Do("ad 1");
        Assert.Contains("touch area", screen);
        Assert.Contains("platform 2 of 4, gap 5.0 then a platform 4.0 long with 3 coins, bridge 0.0\ncar: car1,", screen);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Bridge>().Length);
        screen = Do("hold 1.86", "wait 2.5");
        Assert.Contains("platform 3 of 4", screen);
        Assert.Contains("bar 67%", screen);
        screen = Do("hold 1", "wait 1.5");
        Assert.Contains("buttons: restart settle double", screen);
        Do("click restart", "wait 0.5");
        Assert.Contains("[Main]", host.Screen());
    }

    /// <summary>
    /// With level 2 saved, a fall followed by settle reloads the game. After 0.5 s the main window
    /// is back and the Playing window is gone. Road and car are laid out again for level 2, with
    /// the camera at its start (0, 6, -8).
    /// </summary>
    [Fact]
    public void Restart_TheSettleButtonLoadsTheGameAgainAtTheSavedLevel()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Key_curLevel", 2);
        StartGame(false);
        Do("click start", "hold 1", "wait 1.5", "click settle");
        string screen = Do("wait 0.5");
        Assert.Contains("[Main]", screen);
        Assert.DoesNotContain("[Playing]", screen);
        Assert.Contains("road: level 2, platform 1 of 5", screen);
        Assert.Contains("car: car1, camera at (0.0, 6.0, -8.0)", screen);
    }

    /// <summary>
    /// Crossing once earns 3 run coins, for 23 gold, before the fall. The double ad (ad 4) adds
    /// those 3 again for 26, and the gold hint shows 6, the run coins doubled. The double button
    /// then leaves the panel. Closing the hint with ok restarts at the main window with the 26 gold
    /// kept.
    /// </summary>
    [Fact]
    public void DoubleReward_TheAdAddsTheRunCoinsAgainAndClosingTheHintRestarts()
    {
        StartGame();
        string screen = Do("click start", "hold 1.5", "wait 2.5", "hold 1", "wait 1.5");
        Assert.Contains("runCoins: 3", screen);
        Assert.Equal(23, GoldMgr.Instance.GetCoin);
        screen = Do("click double", "ad 4");
        Assert.Equal(26, GoldMgr.Instance.GetCoin);
        Assert.Contains("[goldHint]\n  skin\n  gold: 6\n  buttons: ok", screen);
        Assert.Contains("buttons: revive settle\n", screen);
        Do("click ok", "wait 0.5");
        Assert.Contains("[Main]\n  gold: 26", host.Screen());
    }

    /// <summary>
    /// The ruler ad is taken before CompleteFirstLevel plays out level 1. Passing the last gap
    /// saves level 2 and gives skin 5, level 1's skin in the pass-level table, which is put on at
    /// once as car5. Next enters level 2 with an empty bar and the ruler buttons back, on a
    /// 5-platform road whose first 5.0 gap a 1.86 s hold crosses.
    /// </summary>
    [Fact]
    public void LevelComplete_TheLastGapSavesTheNextLevelGivesItsSkinAndNextEntersIt()
    {
        StartGame();
        Do("click start", "click ruler", "ad 3");
        string screen = CompleteFirstLevel();
        Assert.Contains("[ResultDlg]\n  text: level complete\n  buttons: next treasure", screen);
        Assert.Contains("[daoJu]\n  skin skin5\n  text: new skin", screen);
        Assert.Contains("car: car5", screen);
        Assert.Equal(2, PlayerPrefs.GetInt("Key_curLevel"));
        Assert.True(SkinMgr.Instance.isOwnSkin(5));
        Assert.Contains("sky sky2", screen);
        screen = Do("click next", "wait 0.1");
        Assert.DoesNotContain("[ResultDlg]", screen);
        Assert.Contains("level: 2\n  nextLevel: 3\n  bar 0%", screen);
        Assert.Contains("buttons: ruler rulerHelp", screen);
        Assert.Contains("road: level 2, platform 1 of 5, gap 5.0", screen);
        Assert.Contains("sky sky3", screen);
        Assert.Contains("platform 2 of 5", Do("hold 1.86", "wait 2.5"));
    }

    /// <summary>
    /// The shop lists all 9 skins. Skin 1 is owned and selected, and skin 2 costs 30 gold. Skin 8
    /// costs no gold and is won by passing level 3; its level text is shown as stored. At 20 gold
    /// skin 2 is refused with the backJewel hint. At 30 it is bought, leaving 0 gold, and put on.
    /// </summary>
    [Fact]
    public void SkinShop_ListsTheTableBuysWithGoldPutsOnOwnedSkinsAndCountsVideos()
    {
        StartGame();
        string screen = Do("click skins");
        Assert.DoesNotContain("[FreeGold]", screen);
        Assert.Contains("skin 1:\n    icon skin1\n    selected\n  skin 2:\n    icon skin2\n    coin\n    price: 30", screen);
        Assert.Contains("skin 8:\n    icon skin8\n    price: 0\n    level: 通过第 3关获得\n  skin 9:", screen);
        screen = Do("click skin2");
        Assert.Contains("[backJewel]", screen);
        Assert.Equal(20, GoldMgr.Instance.GetCoin);
        GoldMgr.Instance.AddGold(10);
        screen = Do("click skin2");
        Assert.Contains("[buy]\n  skin skin2\n  text: skin bought", screen);
        Assert.Contains("gold: 0\n  skin 1:\n    icon skin1\n  skin 2:\n    icon skin2\n    selected\n  skin 3:", screen);
        Assert.Contains("car: car2", screen);
        Assert.Contains("car: car1", Do("click skin1"));
        Assert.Equal(1, SkinMgr.Instance.CurSkinIndex);
        // Skin 3 takes two video clicks: after the first it is not yet owned.
        Do("click video3");
        Assert.False(SkinMgr.Instance.isOwnSkin(3));
        Assert.Contains("skin 3:\n    icon skin3\n  skin 4:", Do("click video3"));
        Assert.True(SkinMgr.Instance.isOwnSkin(3));
        // Skin 7's video count is set to 1 so one click owns it, and the finally block puts it
        // back to 3 whatever the asserts do.
        SkinItemInfo oneVideo = SkinMgr.Instance.GetSkinItemInfo(7);
        oneVideo.num = 1;
        try
        {
            Do("click video7");
            Assert.True(SkinMgr.Instance.isOwnSkin(7));
        }
        finally
        {
            oneVideo.num = 3;
        }
        screen = Do("click close");
        Assert.DoesNotContain("[SkinDlag]", screen);
        Assert.Contains("[FreeGold]", screen);
    }

    /// <summary>
    /// The free-gold ad (ad 2) adds 10 gold, for 30, and starts a five-minute cool-down shown as
    /// 05:00. With the hint closed, 1.1 s later it reads 04:59. IsCooling is saved as the string
    /// "true", so a new launch is still counting down, and the ad is no longer accepted.
    /// </summary>
    [Fact]
    public void FreeGold_TheAdGivesTenGoldAndAFiveMinuteCoolDownKeptAcrossLaunches()
    {
        StartGame();
        string screen = Do("click freeGold", "ad 2");
        Assert.Equal(30, GoldMgr.Instance.GetCoin);
        Assert.Contains("[FreeGold]\n  time: 05:00\n  hint: +10 gold\n  buttons: closeHint", screen);
        screen = Do("click closeHint", "wait 1.1");
        Assert.Contains("[FreeGold]\n  time: 04:59\n", screen);
        Assert.DoesNotContain("hint", screen);
        Assert.Equal("true", PlayerPrefs.GetString("IsCooling"));
        screen = StartGame(false);
        Assert.Contains("[FreeGold]\n  time: 04:5", screen);
        Assert.Equal("ad 2 was not asked for", Do("ad 2"));
    }

    /// <summary>
    /// While the ruler help is open, the touch area is off the screen and a hold is refused;
    /// closing the help brings it back. After the ruler ad (ad 3), only rulerHelp is left among
    /// those buttons. The next 1.5 s hold shows the ruler at the bridge's length, 4.6.
    /// </summary>
    [Fact]
    public void Ruler_TheHelpShowsAndHidesAndTheAdTurnsTheTapeOnForTheNextStretch()
    {
        StartGame();
        string screen = Do("click start", "click rulerHelp");
        Assert.Contains("help: watch an ad", screen);
        Assert.Equal("the touch area is not on the screen", Do("hold 1"));
        screen = Do("click closeHelp");
        Assert.DoesNotContain("help:", screen);
        Assert.Contains("touch area", screen);
        screen = Do("click ruler", "ad 3");
        Assert.Contains("buttons: rulerHelp", screen);
        Assert.Contains("bridge 4.6, ruler 4.6", Do("hold 1.5"));
    }

    /// <summary>
    /// After level 1 the treasure ad (ad 5) gives 1 to 10 gold. The amount is read from the gold
    /// hint and checked against the rise in the gold total, and ok returns to the result dialog.
    /// </summary>
    [Fact]
    public void Treasure_TheAdGivesGoldWithTheGoldHint()
    {
        StartGame();
        CompleteFirstLevel();
        int gold = GoldMgr.Instance.GetCoin;
        string screen = Do("click treasure", "click open", "ad 5");
        Assert.DoesNotContain("[Treasure]", screen);
        int given = int.Parse(Regex.Match(screen, @"\[goldHint\]\n  skin\n  gold: (\d+)").Groups[1].Value);
        Assert.InRange(given, 1, 10);
        Assert.Equal(gold + given, GoldMgr.Instance.GetCoin);
        Assert.Contains("[ResultDlg]", Do("click ok"));
    }

    /// <summary>
    /// Escape logs a request for the quit ad, shown by the number of AdLocation.quit, and opens the
    /// exit dialog. While the dialog is up, start leaves the main window's buttons. Stay brings
    /// start back, and after quit Do returns null.
    /// </summary>
    [Fact]
    public void BackKey_AsksForTheQuitAdAndShowsTheExitDialogWithTheTouchesOff()
    {
        StartGame();
        string screen = null;
        string log = Log(() => screen = Do("key Escape"));
        Assert.Contains("AdLocation" + (int)AdLocation.quit, log);
        Assert.Contains("[Main]\n  gold: 20\n  best: 0\n  sound soundOn\n  buttons: skins voice", screen);
        Assert.Contains("[ExitGame]\n  text: quit the game?\n  buttons: stay quit", screen);
        Assert.Contains("buttons: start skins voice", Do("click stay"));
        Do("key Escape");
        Assert.Null(Do("click quit"));
    }

    /// <summary>
    /// Clicking mainByPath makes a main window from its prefab under windowMount, since none has
    /// been made there yet. So two MainWindow objects exist, and the second's parent is
    /// windowMount. A second click reuses it, and the count stays at two.
    /// </summary>
    [Fact]
    public void WindowByPath_AWindowNotYetMadeIsMadeFromItsPrefabAndShown()
    {
        StartGame();
        string screen = Do("click mainByPath");
        Assert.Contains("[windowMount]\n  buttons: mainByPath\n[Main]\n  gold: 20", screen);
        MainWindow[] windows = UnityEngine.Object.FindObjectsOfType<MainWindow>();
        Assert.Equal(2, windows.Length);
        Assert.Equal("windowMount", windows[1].transform.parent.name);
        Do("click mainByPath");
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<MainWindow>().Length);
    }

    /// <summary>
    /// The tables are read through Assets.Make alone, with no game launched. Skin 5 is a level skin
    /// drawn as car5 with a count of 1. There are 9 skins, skin 3 is a video skin, and id 10 gives
    /// null. The stage table has 4 rows, and stage 2 runs from node 4 to node 7, length 4. Node 2
    /// is 5 apart and runs right to left. A prefab found by name is a clone, and an unknown road
    /// name gives null.
    /// </summary>
    [Fact]
    public void ConfigTables_RowsAreParsedAndLookedUp()
    {
        Assets.Make();
        SkinItemInfo skin = Assets.skinConfig.GetSkinInfo(5);
        Assert.Equal(("skin5", SkinType.level, "car5", 1), (skin.itemName, skin.getType, skin.modeName, skin.num));
        Assert.Equal(9, Assets.skinConfig.GetSkinNum());
        Assert.True(Assets.skinConfig.IsVedioType(3));
        Assert.Null(Assets.skinConfig.GetSkinInfo(10));
        Assert.Equal(4, Assets.stageConfig.GetStageNum());
        StageInfo stage = Assets.stageConfig.GetStageInfo(2);
        Assert.Equal((4, 7, 4), (stage.startNodeId, stage.endNodeId, stage.length));
        NodeInfo node = Assets.nodeConfig.GetNodeInfo(2);
        Assert.Equal((5f, Direction.RightToLeft), (node.spacing, node.dir));
        Assert.Equal("node", Assets.nodeTypeConfig.GetTypeInfo(NodeType.normal).prefabName);
        Assert.Equal("node(Clone)", Assets.nodeListConfig.GetNodePrefab("node").name);
        Assert.Null(Assets.roadListConfig.GetRoadPrefab("bridge"));
        Assert.Equal(2, Assets.roadListConfig.ReturnRoadClipNum());
    }

    /// <summary>
    /// M plays the die clip, and K shakes the camera for less than 0.3 s. L applies the environment
    /// of the current level again, so after AddCurLevel it shows sky3.
    /// </summary>
    [Fact]
    public void Keys_MPlaysTheDieClipKShakesTheCameraLReappliesTheEnvironment()
    {
        StartGame();
        Assert.Contains("sound die", Log(() => Do("key M")));
        Assert.Contains("shaking", Do("key K"));
        Assert.DoesNotContain("shaking", Do("wait 0.3"));
        SceneControl.Instance.AddCurLevel();
        Assert.Contains("sky sky3", Do("key L"));
    }
}
