// The host's scenes, built in code from the game's classes and wired as the scripts expect: the
// splash, and the game scene that RoadMgr.RestartGame loads again.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A button: a click calls the handler on the target, which a clone points at its own copy, as a
/// Unity button's listener does.
/// </summary>
public class Clickable : Component
{
    /// <summary>
    /// The component passed to onClick when the button is clicked.
    /// </summary>
    public Component target;
    public Action<Component> onClick;
}

public static class Scenes
{
    /// <summary>
    /// Set by Host's "quit" command or the exit dialog's quit button. Once it is set, Host.Run
    /// returns null.
    /// </summary>
    public static bool quitAsked;

    public static void Register()
    {
        // The splash builder makes the assets first, so they exist before SplashCtrl is added.
        Engine.AddScene("splash", () =>
        {
            Assets.Make();
            new GameObject("splash").AddComponent<SplashCtrl>();
        });
        Engine.AddScene("game", BuildGame);
    }

    public static GameObject Child(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    /// <summary>
    /// Same as Child, but the object gets a RectTransform for UI layout.
    /// </summary>
    public static GameObject Ui(string name, Transform parent)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent);
        return go;
    }

    public static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Ui(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    public static Image Img(string name, Transform parent)
    {
        return Ui(name, parent).AddComponent<Image>();
    }

    /// <summary>
    /// Wraps the typed handler in one that takes a Component and casts it back to T. The cast holds
    /// only while target remains a T.
    /// </summary>
    public static GameObject Button<T>(string name, Transform parent, T target, Action<T> click) where T : Component
    {
        GameObject go = Ui(name, parent);
        Clickable button = go.AddComponent<Clickable>();
        button.target = target;
        button.onClick = c => click((T)c);
        return go;
    }

    /// <summary>
    /// Deactivates the component's object and returns the same component, so it can be used inline.
    /// </summary>
    static T Hidden<T>(T component) where T : Component
    {
        component.gameObject.SetActive(false);
        return component;
    }

    static AudioClip Clip(string name)
    {
        return Assets.Named<AudioClip>(name);
    }

    /// <summary>
    /// Used twice: Assets stores a copy with no parent under a resource path, and BuildGame places
    /// one under the canvas. The start button is passed out for ExitHideTouch.
    /// </summary>
    public static GameObject MainWindowUi(Transform parent, out GameObject start)
    {
        GameObject go = Ui("Main", parent);
        go.AddComponent<NewUIWindow>().window = UIWindowID.Main;
        MainWindow main = go.AddComponent<MainWindow>();
        main.CoinText = Label("gold", go.transform);
        main.maxScore = Label("best", go.transform);
        main.openSp = Assets.soundOn;
        main.offSp = Assets.soundOff;
        main.voiceImage = Img("sound", go.transform);
        main.redImage = Img("redDot", go.transform);
        start = Button("start", go.transform, main, m => m.OnHandleStartGame());
        Button("skins", go.transform, main, m => m.OnHandleSkinClick());
        Button("voice", go.transform, main, m => m.HandleOnVoiceClick());
        return go;
    }

    static void BuildGame()
    {
        // Make returns at once if the splash already built the assets.
        Assets.Make();
        GameObject launchGo = new GameObject("launch");
        Launch launch = launchGo.AddComponent<Launch>();
        UIGoldToReceiveMag freeGold = launchGo.AddComponent<UIGoldToReceiveMag>();
        // The free-gold manager starts disabled. Its dialog is wired further down.
        freeGold.enabled = false;
        launch._skinConfig = Assets.skinConfig;
        launch._skinImageConfig = Assets.skinImageConfig;
        launch._carModeListConfig = Assets.carModeListConfig;
        new GameObject("ad").AddComponent<AdControl>();
        GameObject sceneStart = new GameObject("sceneStart");
        // The whole world is built under this inactive root, which is handed to Launch. None of
        // its objects is active in the hierarchy until that root is activated.
        sceneStart.SetActive(false);
        launch.sceneStart = sceneStart;
        Transform world = sceneStart.transform;

        SoundSys sound = Child("sound", world).AddComponent<SoundSys>();
        sound.gameObject.AddComponent<AudioSource>();
        sound.dieClip = Clip("die");
        sound.brakeClip = Clip("brake");
        sound.eatCoinClip = Clip("eatCoin");
        sound.levelUpClip = Clip("levelUp");
        sound.stretchClip = Clip("stretch");
        sound.perfectClip = Clip("perfect");
        sound.safeClip = Clip("safe");
        // The stretch sound gets its own AudioSource, so it can be started and stopped apart from
        // the main source.
        sound.stretchSource = Child("stretch", sound.transform).AddComponent<AudioSource>();
        sound.stretchSource.clip = sound.stretchClip;

        GameObject player = Child("player", world);
        player.AddComponent<Player>();
        SkinSys skinSys = player.AddComponent<SkinSys>();
        skinSys.carModePos = Child("carModePos", player.transform).transform;
        GameObject cameraStart = Child("cameraStart", player.transform);
        // The camera starts 6 units above and 8 units behind the player, on the z axis.
        cameraStart.transform.localPosition = new Vector3(0, 6, -8);
        CameraFollow follow = Child("camera", player.transform).AddComponent<CameraFollow>();
        follow.transform.localPosition = cameraStart.transform.localPosition;
        follow.startTrans = cameraStart.transform;
        follow.camera = follow.gameObject.AddComponent<Camera>();

        EnvironmentSetting environment = Child("environment", world).AddComponent<EnvironmentSetting>();
        environment.listEnvSet = Assets.envSets;
        environment.nodeTopMaterial = Assets.nodeTop;
        environment.nodeDownMaterial = Assets.nodeDown;
        // The skybox sits on the camera object, because Host reads the sky from CameraFollow's own
        // Skybox.
        environment.skyBox = follow.gameObject.AddComponent<Skybox>();

        RoadMgr road = Child("road", world).AddComponent<RoadMgr>();
        road.stageConfig = Assets.stageConfig;
        road.nodeConfig = Assets.nodeConfig;
        road.nodeTypeConfig = Assets.nodeTypeConfig;
        road.nodeListConfig = Assets.nodeListConfig;
        road.roadListConfig = Assets.roadListConfig;

        Transform canvas = Ui("canvas", world).transform;
        UIMgr uiMgr = canvas.gameObject.AddComponent<UIMgr>();
        GameObject main = MainWindowUi(canvas, out GameObject start);

        GameObject playing = Hidden(Ui("Playing", canvas).AddComponent<NewUIWindow>()).gameObject;
        playing.GetComponent<NewUIWindow>().window = UIWindowID.Playing;
        PlayingWindow pw = playing.AddComponent<PlayingWindow>();
        pw.runPanel = Ui("run", playing.transform);
        Transform run = pw.runPanel.transform;
        pw.score = Label("score", run);
        pw.coin = Label("coins", run);
        LevelProgress progress = Ui("progress", run).AddComponent<LevelProgress>();
        progress.beforeLevel = Label("level", progress.transform);
        progress.currentLevel = Label("nextLevel", progress.transform);
        progress.sliderImage = Img("bar", progress.transform);
        // A single touch area is shared: Host holds it, and both the ruler and the exit dialog are
        // given it.
        GameObject touch = Ui("touch", run);
        touch.AddComponent<UITouchEvent>();
        UIUseARuler ruler = Ui("rulerUi", run).AddComponent<UIUseARuler>();
        ruler.Touch = touch;
        ruler.rulerButton = Button("ruler", ruler.transform, ruler, r => r.RulerAD());
        Button("rulerHelp", ruler.transform, ruler, r => r.RulerOn());
        // The ruler help text starts hidden. Its close button is created inside it.
        ruler.displayedImage = Hidden(Label("help", ruler.transform, "watch an ad: a ruler measures the next bridge")).gameObject;
        Button("closeHelp", ruler.displayedImage.transform, ruler, r => r.RuleronOff());
        ShowCombosMgr combos = Ui("combos", run).AddComponent<ShowCombosMgr>();
        combos.scoreUIPrefab = Assets.scorePopup;
        combos.perfectScoreUIPrefab = Assets.perfectPopup;
        combos.coinUIPrefab = Assets.coinPopup;

        // The revive panel starts hidden. It holds revive with its countdown ring, restart, and
        // the settlement buttons.
        pw.revivePanel = Hidden(Ui("revivePanel", playing.transform).transform).gameObject;
        Transform revive = pw.revivePanel.transform;
        pw.reviveBtn = Button("revive", revive, pw, p => p.HandleReViveClick());
        CountDonw countDown = pw.reviveBtn.AddComponent<CountDonw>();
        countDown.image = Img("ring", pw.reviveBtn.transform);
        countDown.textTime = Label("countdown", pw.reviveBtn.transform);
        pw.restartBtn = Button("restart", revive, pw, p => p.HandleRestartClick());
        pw.CloseAnAccount = Ui("settlement", revive);
        pw.CloseAnAccountCoin = Label("runCoins", pw.CloseAnAccount.transform);
        Button("settle", pw.CloseAnAccount.transform, pw, p => p.HandleCloseAnAccountClick());
        pw.rweardBtn = Button("double", pw.CloseAnAccount.transform, pw, p => p.HandleDoubleRewardClick());

        NewUIDlg result = Dialog(UIDlgId.ResultDlg, canvas, false);
        Label("text", result.transform, "level complete");
        Button("next", result.transform, result.gameObject.AddComponent<ResultDlg>(), r => r.HandleOnClick());
        // The treasure button opens the Treasure dialog through UIMgr rather than through the
        // result dialog.
        Button("treasure", result.transform, uiMgr, m => m.ShowDlg(UIDlgId.Treasure));

        NewUIDlg skins = Dialog(UIDlgId.SkinDlag, canvas, false);
        SkinDlg skinDlg = skins.gameObject.AddComponent<SkinDlg>();
        skinDlg.coin = Label("gold", skins.transform);
        SkinGroup group = Ui("items", skins.transform).AddComponent<SkinGroup>();
        group.itemPrefab = Assets.skinItem;
        // The skin list starts empty. Items are made from the skinItem prefab.
        group.skinItems = new List<SkinItem>();
        Button("close", skins.transform, skinDlg, d => d.HideSkinDlg());

        NewUIDlg exit = Dialog(UIDlgId.ExitGame, canvas, false);
        ExitHideTouch exitHide = exit.gameObject.AddComponent<ExitHideTouch>();
        exitHide.Touch = touch;
        exitHide.OnstartGame = start;
        Label("text", exit.transform, "quit the game?");
        Button("stay", exit.transform, uiMgr, m => m.HideDlg(UIDlgId.ExitGame));
        // Quitting only sets the flag. Host then ends by returning null.
        Button("quit", exit.transform, uiMgr, m => quitAsked = true);

        // The free-gold dialog is the only dialog shown when the scene starts.
        NewUIDlg gold = Dialog(UIDlgId.FreeGold, canvas, true);
        freeGold.Gold = Button("freeGold", gold.transform, freeGold, g => g.GoldAD());
        freeGold.GoldCountDown = Ui("cooldown", gold.transform);
        freeGold.timetext = Label("time", freeGold.GoldCountDown.transform);
        freeGold.hint = Hidden(Label("hint", gold.transform, "+10 gold")).gameObject;
        Button("closeHint", freeGold.hint.transform, freeGold, g => g.CloseHint());

        NewUIDlg treasure = Dialog(UIDlgId.Treasure, canvas, false);
        Label("text", treasure.transform, "a treasure: watch an ad to open it");
        Button("open", treasure.transform, treasure.gameObject.AddComponent<BeClearedByTheCustoms>(), b => b.TreasureClickAD());

        List<NewUITip> tips = new List<NewUITip>();
        // The order of these ids fixes the indices used below: 0 is buy, 1 is backJewel, 2 is
        // daoJu and 3 is goldHint.
        foreach (UITipId id in new[] { UITipId.buy, UITipId.backJewel, UITipId.daoJu, UITipId.goldHint })
        {
            NewUITip tip = Hidden(Ui(id.ToString(), canvas).AddComponent<NewUITip>());
            tip.tip = id;
            TipPanel panel = tip.gameObject.AddComponent<TipPanel>();
            panel.skinSprite = Img("skin", tip.transform);
            tips.Add(tip);
        }
        Label("text", tips[0].transform, "skin bought");
        Label("text", tips[1].transform, "not enough gold");
        Label("text", tips[2].transform, "new skin");
        tips[3].gameObject.AddComponent<GoldHint>().glodText = Label("gold", tips[3].transform);
        for (int i = 0; i < 3; i++)
        {
            Button("ok", tips[i].transform, tips[i].GetComponent<TipPanel>(), t => t.HandleOnClick());
        }
        // The gold hint's ok button does what the other tips' ok buttons do, then also calls
        // SwitchScene.
        Button("ok", tips[3].transform, tips[3].GetComponent<TipPanel>(), t =>
        {
            t.HandleOnClick();
            t.GetComponent<GoldHint>().SwitchScene();
        });

        UIWindowMount mount = Ui("windowMount", canvas).AddComponent<UIWindowMount>();
        // "MainWindow" matches the last part of the resource path under which Assets stores the
        // main window.
        Button("mainByPath", mount.transform, mount, m => UIWindowMount.ChangeWindows(UIWindowID.Main, "MainWindow"));

        // UIMgr is given every window, dialog and tip built above. Dialogs are listed in the order
        // they were created.
        uiMgr.uiWindows = new[] { main.GetComponent<NewUIWindow>(), playing.GetComponent<NewUIWindow>() };
        uiMgr.uiDlgs = new[] { result, skins, exit, gold, treasure };
        uiMgr.uiTips = tips.ToArray();
    }

    static NewUIDlg Dialog(UIDlgId id, Transform canvas, bool shown)
    {
        // Each dialog is named after its id and starts shown or hidden as the caller asks.
        NewUIDlg dlg = Ui(id.ToString(), canvas).AddComponent<NewUIDlg>();
        dlg.dlg = id;
        dlg.gameObject.SetActive(shown);
        return dlg;
    }
}
