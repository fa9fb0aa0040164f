/*
 * Checks single rules on the managers, config tables and road after a launch, taking paths that
 * the job tests don't. Release is given a bridge length: on a 4.0 gap, 4 crosses and 3.9 falls.
 * Each test presets the PlayerPrefs it needs and launches on them with StartGame(false).
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, each case a path that no job test takes.
/// </summary>
public class RuleTests : Play
{
    /// <summary>
    /// Adding skin 4 and switching back to 1 saves "1:1, 1;4, 1;": the current skin before the
    /// colon, then one "index, 1;" entry per owned skin. LoadSkinStatus on a later launch
    /// (isFirstEnterGame false) reads back skins 1 and 4 in that order, with 1 current.
    /// </summary>
    [Fact]
    public void SkinMgr_TheSavedStringGivesBackTheOwnedSkinsAndTheCurrentOne()
    {
        StartGame();
        SkinMgr.Instance.AddSkin(4);
        SkinMgr.Instance.SwitchSkin(1);
        Assert.Equal("1:1, 1;4, 1;", PlayerPrefs.GetString("Key_SkinStatus"));
        Launch.isFirstEnterGame = false;
        SkinMgr.Instance.LoadSkinStatus();
        Assert.Equal(new[] { 1, 4 }, SkinMgr.Instance.dicSkins.Keys.ToArray());
        Assert.Equal(1, SkinMgr.Instance.CurSkinIndex);
    }

    /// <summary>
    /// Buying the skin already worn, or an id not in the table (42), leaves the owned set, the
    /// current skin and the saved string as they were.
    /// </summary>
    [Fact]
    public void SkinMgr_BuyingTheCurrentOrAnUnknownSkinDoesNothing()
    {
        StartGame();
        SkinMgr.Instance.BuySkin(1);
        SkinMgr.Instance.BuySkin(42);
        Assert.Single(SkinMgr.Instance.dicSkins);
        Assert.Equal(1, SkinMgr.Instance.CurSkinIndex);
        Assert.Equal("1:1, 1;", PlayerPrefs.GetString("Key_SkinStatus"));
    }

    /// <summary>
    /// At 29 gold no unowned gold skin is affordable. Once skin 2 (price 30) is owned, the check
    /// goes by the other gold skins and still fails. At 60 gold one of them is affordable.
    /// </summary>
    [Fact]
    public void SkinMgr_EverySkinNotOwnedThatGoldBuysIsPricedAgainstTheGold()
    {
        StartGame();
        GoldMgr.Instance.AddGold(9);
        Assert.False(SkinMgr.Instance.IsEnoughCoinBuySkin());
        SkinMgr.Instance.AddSkin(2);
        Assert.False(SkinMgr.Instance.IsEnoughCoinBuySkin());
        GoldMgr.Instance.AddGold(31);
        Assert.True(SkinMgr.Instance.IsEnoughCoinBuySkin());
    }

    /// <summary>
    /// A price of 21 against 20 gold calls back false and leaves 20. A price of exactly 20 calls
    /// back true and leaves 0. The -1 default shows that the 0 was really written to Key_GoldCount.
    /// </summary>
    [Fact]
    public void GoldMgr_APriceAboveTheGoldIsRefusedAndOneEqualToItLeavesNothing()
    {
        StartGame();
        List<bool> results = new List<bool>();
        ExpendMgr.Instance.Buy(21, results.Add);
        Assert.Equal(20, GoldMgr.Instance.GetCoin);
        ExpendMgr.Instance.Buy(20, results.Add);
        Assert.Equal(new[] { false, true }, results);
        Assert.Equal(0, GoldMgr.Instance.GetCoin);
        Assert.Equal(0, PlayerPrefs.GetInt("Key_GoldCount", -1));
    }

    /// <summary>
    /// The pass-level table maps level 1 to skin 5 and level 3 to skin 8. Level 2 has no entry, so
    /// the check gives false and sets index to 0.
    /// </summary>
    [Fact]
    public void SkinConfig_MapsEachLevelToTheSkinItGivesAndALevelWithoutOneToNone()
    {
        StartGame();
        Assert.Equal(new Dictionary<int, int> { { 1, 5 }, { 3, 8 } }, Assets.skinConfig.ReturnPassLevelDic());
        Assert.False(SkinMgr.Instance.CheckPassLevelType(2, out int index));
        Assert.Equal(0, index);
    }

    /// <summary>
    /// Ad id "6" matches no ad, so the gold and hints stay as they were.
    /// </summary>
    [Fact]
    public void AdControl_AnUnknownIdDoesNothingAndARemovedHandlerIsNotCalled()
    {
        StartGame();
        AdControl.Instance.AndroidCallBack("6");
        Assert.Equal(20, GoldMgr.Instance.GetCoin);
        Assert.DoesNotContain("hint", host.Screen());
        int calls = 0;
        System.Action count = () => calls++;
        EventDictionary<AdControl.EventCode> events = EventDictionary<AdControl.EventCode>.Create();
        // The same handler is registered twice and removed once, so the first Execute calls it
        // once. After the second removal nothing is left, so calls ends at 1.
        events.RegistEvent(AdControl.EventCode.freeJewel, count);
        events.RegistEvent(AdControl.EventCode.freeJewel, count);
        events.RemoveEvent(AdControl.EventCode.freeJewel, count);
        events.Execute(AdControl.EventCode.freeJewel);
        events.RemoveEvent(AdControl.EventCode.freeJewel, count);
        events.Execute(AdControl.EventCode.freeJewel);
        Assert.Equal(1, calls);
    }

    /// <summary>
    /// Level 4's road has 7 platforms and starts with a 4.0 gap. Each length is written as gap plus
    /// distance into the next platform. 4 just reaches the near edge. 5 + 4 reaches the far edge. 6
    /// + 2 + 0.5 lands near the middle of a 4-long platform, a perfect landing worth 2 (score 2 to
    /// 4). 5 + 2 + 0.6 scores only 1, and that platform takes the perfect top material.
    /// </summary>
    [Fact]
    public void RoadMgr_ABridgeFitsFromTheGapToTheFarEdgeAndIsPerfectNearTheMiddle()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Key_curLevel", 4);
        StartGame(false);
        Assert.Contains("platform 1 of 7, gap 4.0", Do("click start"));
        Assert.Contains("score: 1\n", Release(4));
        Assert.Contains("score: 2\n", Release(5 + 4));
        Assert.Contains("score: 4\n", Release(6 + 2 + 0.5f));
        string screen = Release(5 + 2 + 0.6f);
        Assert.Contains("score: 5\n", screen);
        Assert.Contains("platform 5 of 7, gap 7.0", screen);
        Assert.Equal(Assets.envSets[1].perfectInfo.nodeModeTop, UnityEngine.Object.FindObjectsOfType<CoinGround>()[3].GetComponent<MeshRenderer>().sharedMaterials[0]);
    }

    /// <summary>
    /// On the first 4.0 gap a 3.9 bridge falls short. After the revive, 8.1 goes past the far edge
    /// and also falls, so the score stays 0.
    /// </summary>
    [Fact]
    public void RoadMgr_ABridgeTooShortOrTooLongFalls()
    {
        StartGame();
        Do("click start");
        Assert.Contains("car: car1 (crashed)", Release(3.9f));
        Do("wait 1", "click revive", "ad 1");
        Assert.Contains("car: car1 (crashed)", Release(8.1f));
        Assert.Equal(0, SceneControl.Instance.PlayScore);
    }

    /// <summary>
    /// Level 5 is past the 4-row stage table, so it starts over at the first stage: 4 platforms and
    /// a 4.0 first gap.
    /// </summary>
    [Fact]
    public void RoadMgr_LevelsPastTheStageTableStartItOver()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("Key_curLevel", 5);
        Assert.Contains("road: level 5, platform 1 of 4, gap 4.0", StartGame(false));
    }

    /// <summary>
    /// Both windows claim Main, and only the first is kept. ChangeWindow(Main) shows it even though
    /// it started inactive. Result has no window, so the kept window is hidden, while the second,
    /// dropped as a duplicate, is never touched and stays active.
    /// </summary>
    [Fact]
    public void UIMgr_ADuplicateIdKeepsTheFirstAndAnIdNotRegisteredHidesAll()
    {
        StartGame();
        UIMgr ui = new GameObject("ui").AddComponent<UIMgr>();
        NewUIWindow first = new GameObject("first").AddComponent<NewUIWindow>();
        NewUIWindow second = new GameObject("second").AddComponent<NewUIWindow>();
        first.window = second.window = UIWindowID.Main;
        first.gameObject.SetActive(false);
        ui.uiWindows = new[] { first, second };
        ui.uiTips = new NewUITip[0];
        ui.uiDlgs = new NewUIDlg[0];
        // One host step lets the new components run their first frame before the windows are
        // switched.
        host.Wait(Host.Step);
        ui.ChangeWindow(UIWindowID.Main);
        Assert.True(first.gameObject.activeSelf);
        ui.ChangeWindow(UIWindowID.Result);
        Assert.False(first.gameObject.activeSelf);
        Assert.True(second.gameObject.activeSelf);
    }

    /// <summary>
    /// A saved 61 s cool-down shows as 01:01. Sixty-three seconds later it has ended and the
    /// free-gold button is back. IsCooling "false" and a fresh 300 s, five minutes, are saved for
    /// the next cool-down.
    /// </summary>
    [Fact]
    public void FreeGold_TheCoolDownShowsMinutesAndSecondsAndEndsBackAtFiveMinutes()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("IsCooling", "true");
        PlayerPrefs.SetFloat("RemainCoolingTime", 61);
        Assert.Contains("[FreeGold]\n  time: 01:01", StartGame(false));
        Assert.Contains("[FreeGold]\n  buttons: freeGold", Do("wait 63"));
        Assert.Equal("false", PlayerPrefs.GetString("IsCooling"));
        Assert.Equal(300, PlayerPrefs.GetFloat("RemainCoolingTime"));
    }

    /// <summary>
    /// With best 1 saved, the first crossing only ties it, so the string stays "1". The second, 5 +
    /// 2, lands mid-platform for a perfect 2, and the new best of 3 is saved before the run ends.
    /// </summary>
    [Fact]
    public void SceneControl_TheBestScoreIsSavedAsSoonAsItIsBeaten()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("Key_historyMaxScore", "1");
        StartGame(false);
        Do("click start");
        Release(4);
        Assert.Equal("1", PlayerPrefs.GetString("Key_historyMaxScore"));
        Release(5 + 2);
        Assert.Equal("3", PlayerPrefs.GetString("Key_historyMaxScore"));
    }
}
