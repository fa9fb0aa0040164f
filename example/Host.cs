// Does the host's part: starts the splash, steps the frames at a fixed rate, turns typed commands
// into touches, clicks, keys and the Android side's ad callbacks, and tells what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drives the game one command at a time. Every simulated frame advances the engine by the same
/// fixed step.
/// </summary>
public class Host
{
    /// <summary>
    /// Each frame advances 0.02 seconds, which is 50 frames per game second.
    /// </summary>
    public const float Step = 0.02f;

    /// <summary>
    /// The ad each callback id rewards; the Android side only reports an ad it was asked to show.
    /// </summary>
    static readonly Dictionary<string, AdLocation> rewardedAds = new Dictionary<string, AdLocation>
    {
        { "1", AdLocation.revive }, { "2", AdLocation.freeGold }, { "3", AdLocation.useruler },
        { "4", AdLocation.DoubleReward }, { "5", AdLocation.treasure },
    };

    /// <summary>
    /// Loads the preferences from the file, if one is named, and shows the splash.
    /// </summary>
    public Host(string prefsFile)
    {
        // With null, PlayerPrefs is not pointed at any file.
        if (prefsFile != null)
        {
            PlayerPrefs.UseFile(prefsFile);
        }
        // quitAsked is static, so it is cleared here in case an earlier Host in the same process
        // left it set.
        Scenes.quitAsked = false;
        // The scenes must be registered before "splash" can be loaded by name.
        Scenes.Register();
        Engine.Load("splash");
    }

    public void Wait(float seconds)
    {
        // The frame count is seconds / Step, rounded. For example, 1 second gives 50 frames, while
        // a negative value or one under half a step gives none.
        for (int i = (int)Math.Round(seconds / Step); i > 0; i--)
        {
            Engine.Frame(Step);
        }
    }

    /// <summary>
    /// Runs one command and tells what it did, or gives null once the game is quit.
    /// </summary>
    public string Run(string command)
    {
        // Words are split on spaces with empty entries dropped, and any word after the second is
        // ignored. An empty command only reads the screen.
        string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return Screen();
        }
        string arg = words.Length > 1 ? words[1] : "";
        float seconds;
        switch (words[0])
        {
            // When a `when` guard fails, as with "wait abc", the command falls through to default
            // and returns the help text.
            case "wait" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                Wait(seconds);
                break;
            case "hold" when float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds):
                // Takes the first touch area that is active and enabled. None means the player is
                // not on the run screen.
                UITouchEvent touch = UnityEngine.Object.FindObjectsOfType<UITouchEvent>().FirstOrDefault(t => t.isActiveAndEnabled);
                if (touch == null)
                {
                    return "the touch area is not on the screen";
                }
                // Presses, holds for the given time, then releases and clicks. The extra frame
                // lets the game react to the release before the screen is read.
                touch.OnPointerDown(new PointerEventData());
                Wait(seconds);
                touch.OnPointerUp(new PointerEventData());
                touch.OnPointerClick(new PointerEventData());
                Engine.Frame(Step);
                break;
            case "click":
                // Buttons are matched by ButtonName, so skin item buttons need their index, as in
                // "skin0". If names repeat, the first one found wins.
                Clickable button = UnityEngine.Object.FindObjectsOfType<Clickable>().FirstOrDefault(b => ButtonName(b) == arg);
                if (button == null)
                {
                    return "no button '" + arg + "' on the screen";
                }
                // Handle logs any exception thrown by the button's handler, and the command still
                // goes on to step a frame.
                Handle(() => button.onClick(button.target));
                Engine.Frame(Step);
                break;
            // Case is ignored, so "escape" matches Escape. Enum.TryParse also accepts a number
            // string.
            case "key" when Enum.TryParse(arg, true, out KeyCode key):
                Engine.PressKey(key);
                Engine.Frame(Step);
                break;
            case "ad" when rewardedAds.ContainsKey(arg):
                // An ad callback is accepted only when curSendADIdx holds the numeric value of
                // that ad's AdLocation, that is, when the game asked for this ad.
                if (AndroidUtil.Instance.curSendADIdx != (int)rewardedAds[arg])
                {
                    return "ad " + arg + " was not asked for";
                }
                // curSendADIdx is cleared before the callback runs, so repeating the same "ad"
                // command is refused.
                AndroidUtil.Instance.curSendADIdx = 0;
                Handle(() => AdControl.Instance.AndroidCallBack(arg));
                Engine.Frame(Step);
                break;
            case "quit":
                Scenes.quitAsked = true;
                break;
            default:
                return "commands: wait S, hold S, click NAME, key NAME (Escape, L, M, K), ad N (1 to 5), quit";
        }
        // Preferences are saved after every command that runs, whether it succeeded or not.
        PlayerPrefs.Save();
        return Scenes.quitAsked ? null : Screen();
    }

    /// <summary>
    /// A handler's exception is logged and the game goes on, as under Unity's event system.
    /// </summary>
    static void Handle(Action action)
    {
        try
        {
            action();
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// Returns the button's own name, plus the item index when its target is a SkinItem. For
    /// example, "video" on item 2 gives "video2".
    /// </summary>
    public static string ButtonName(Clickable button)
    {
        SkinItem item = button.target as SkinItem;
        return button.name + (item != null ? item.index.ToString() : "");
    }

    /// <summary>
    /// The windows, dialogs and tips that show, with their texts and buttons, then the road.
    /// </summary>
    public string Screen()
    {
        StringBuilder screen = new StringBuilder();
        // Every root object is walked. Describe adds text only inside UI windows, so objects
        // outside any window contribute nothing.
        foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
        {
            Describe(root, screen, null, null, "");
        }
        if (UnityEngine.Object.FindObjectsOfType<SplashCtrl>().Length > 0)
        {
            screen.AppendLine("(splash)");
        }
        RoadMgr road = UnityEngine.Object.FindObjectsOfType<RoadMgr>().FirstOrDefault();
        if (road != null)
        {
            screen.AppendLine(Road(road));
        }
        // An empty description means nothing is on screen yet, so the result reads "(loading)".
        return screen.Length > 0 ? screen.ToString().TrimEnd() : "(loading)";
    }

    /// <summary>
    /// Walks the tree depth-first and skips inactive subtrees entirely. The lists stay null until a
    /// window is reached, and each window starts fresh lists for its own subtree.
    /// </summary>
    static void Describe(Transform t, StringBuilder screen, List<string> lines, List<string> buttons, string indent)
    {
        if (!t.gameObject.activeInHierarchy)
        {
            return;
        }
        bool section = t.GetComponent<AbstractUIWindow>() != null;
        string name = t.name.Replace("(Clone)", "");
        int start = screen.Length;
        if (section)
        {
            lines = new List<string>();
            buttons = new List<string>();
        }
        if (lines != null)
        {
            Text text = t.GetComponent<Text>();
            Image image = t.GetComponent<Image>();
            Clickable button = t.GetComponent<Clickable>();
            SkinItem item = t.GetComponent<SkinItem>();
            if (item != null)
            {
                lines.Add("skin " + item.index + ":");
                // indent is a parameter, so the indentation applies only to this item and its
                // children.
                indent = "  ";
            }
            if (text != null)
            {
                lines.Add(indent + name + ": " + text.text);
            }
            if (image != null)
            {
                // A fill below 1 is shown as a percentage, so 0.25 appends " 25%".
                lines.Add(indent + name + (image.sprite != null ? " " + image.sprite.name : "") + (image.fillAmount < 1 ? " " + Math.Round(image.fillAmount * 100) + "%" : ""));
            }
            if (button != null)
            {
                buttons.Add(ButtonName(button));
            }
            if (t.GetComponent<UITouchEvent>() is UITouchEvent touch && touch.isActiveAndEnabled)
            {
                lines.Add("touch area (hold to stretch the bridge)");
            }
        }
        foreach (Transform child in t)
        {
            Describe(child, screen, lines, buttons, indent);
        }
        if (section)
        {
            StringBuilder head = new StringBuilder("[" + name + "]" + Environment.NewLine);
            lines.ForEach(l => head.AppendLine("  " + l));
            if (buttons.Count > 0)
            {
                head.AppendLine("  buttons: " + string.Join(" ", buttons));
            }
            // The window's block is inserted at the position where its subtree started. This puts
            // the window's heading before the blocks of any windows nested inside it, which were
            // appended during the recursion.
            screen.Insert(start, head.ToString());
        }
    }

    /// <summary>
    /// What the 3D view shows: the platforms, the gap ahead, the bridge, the car and the sky.
    /// </summary>
    static string Road(RoadMgr road)
    {
        CoinGround[] nodes = UnityEngine.Object.FindObjectsOfType<CoinGround>();
        Transform player = Player.Instance.transform;
        // The current platform is the one whose position lies within 0.01 of the player. Platforms
        // are numbered in the order FindObjectsOfType returns them.
        int at = Array.FindIndex(nodes, n => Vector3.Distance(n.transform.position, player.position) < 0.01f);
        StringBuilder line = new StringBuilder("road: level " + SceneControl.Instance.CurLevel);
        if (at >= 0)
        {
            line.Append(", platform " + (at + 1) + " of " + nodes.Length);
        }
        if (at >= 0 && at + 1 < nodes.Length)
        {
            // The gap is the distance between platform centres minus nodeLength. For example,
            // centres 7 apart with length 3 give a gap of 4.0.
            float gap = Vector3.Distance(nodes[at].transform.position, nodes[at + 1].transform.position) - road.nodeLength;
            // Counts the children currently under the next platform's spawners.
            int coins = nodes[at + 1].coinSpawners.Sum(s => s.transform.Cast<Transform>().Count());
            line.Append(", gap " + F(gap) + " then a platform " + F(road.nodeLength) + " long with " + coins + " coins");
        }
        Bridge bridge = UnityEngine.Object.FindObjectsOfType<Bridge>().LastOrDefault();
        if (bridge != null)
        {
            line.Append(", bridge " + F(Vector3.Distance(bridge.startGo.transform.position, bridge.endGo.transform.position)));
            if (bridge.tapeTool.transform.localScale.x > 0)
            {
                line.Append(", ruler " + F(bridge.tapeTool.transform.localScale.x));
            }
        }
        foreach (Transform car in SkinSys.Instance.carModePos)
        {
            line.Append("\ncar: " + car.name.Replace("(Clone)", "") + (car.GetComponent<CarMode>().shadow.activeSelf ? "" : " (crashed)"));
        }
        CameraFollow camera = CameraFollow.Instance;
        Vector3 view = camera.transform.position;
        // A camera viewport whose x is not 0 is reported as shaking.
        line.Append(", camera at (" + F(view.x) + ", " + F(view.y) + ", " + F(view.z) + ")" + (camera.camera.rect.x != 0 ? " shaking" : ""));
        Skybox sky = camera.GetComponent<Skybox>();
        line.Append(", sky " + (sky.material != null ? sky.material.name : "none"));
        return line.ToString();
    }

    static string F(float value)
    {
        // Formats with one decimal in the invariant culture, so 2.34 becomes "2.3".
        return value.ToString("0.0", CultureInfo.InvariantCulture);
    }
}
