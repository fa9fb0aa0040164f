/*
 * Registry of windows keyed by UIWindowID, which puts each mounted window under this transform
 * with a reset transform. ChangeWindows creates a window missing from the registry from its path,
 * then shows that window and hides every other. The static entry points use _instance, so they
 * need Awake to have run.
 */
using System.Collections.Generic;
using UnityEngine;
//一切窗口都在这里管理 在别的地方不能随意定义窗口 

public class UIWindowMount : AbstractUIWindow {

    static UIWindowMount _instance;
    Dictionary<UIWindowID, NewUIWindow> mWindows;
    Dictionary<UIWindowID, string> mWindowsPath;

    /// <summary>
    /// Only Main has a path, so only Main can be created on demand.
    /// </summary>
    public UIWindowMount () {
        mWindows = new Dictionary<UIWindowID, NewUIWindow> ();
        mWindowsPath = new Dictionary<UIWindowID, string> () {
            { UIWindowID.Main,"MainWindow"}
        };
    }

    void Awake () {
        _instance = this;
    }

    /// <summary>
    /// Works once Awake has set _instance.
    /// </summary>
    public static void Mount (UIWindowID s, NewUIWindow w) {
        _instance.MountWindow (s, w);
    }

    public void MountWindow (UIWindowID s, NewUIWindow w) {
        // A duplicate id is logged and ignored, so the first window mounted under it stays.
        if (mWindows.ContainsKey (s)) {
            Debug.LogError (s + "is mount");
            return;
        }
        mWindows.Add (s, w);
        w.getGameObject.transform.SetParent (transform);
        resetPos (w.getGameObject.transform);
    }

    public static void ChangeWindows (UIWindowID id, string name) {
        if (!_instance.mWindows.ContainsKey (id)) {
            NewUIWindow.Create (_instance.mWindowsPath[id]);
        }
        _instance.changeWindow (id);
    }

    private void changeWindow (UIWindowID id) {
        // Every mounted window other than the requested one is hidden.
        foreach (UIWindowID key in mWindows.Keys) {
            NewUIWindow w = mWindows[key];
            if (key == id) {
                w.Show ();
            } else {
                w.Hide ();
            }
        }
    }

    void resetPos (Transform t) {
        t.localPosition = Vector3.zero;
        t.localScale = Vector3.one;
        t.localEulerAngles = Vector3.zero;
    }
}
