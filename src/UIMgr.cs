/*
 * Looks up and switches UI windows, tips and dialogs by id. Start fills three dictionaries from
 * the inspector arrays, so calls made before then find nothing. ChangeWindow shows one window and
 * hides the rest. Back or Escape requests the quit ad and then asks the native side whether it
 * handles exit, and shows the exit dialog if it does not.
 */
using System.Collections.Generic;
using UnityEngine;
public class UIMgr : MonoBehaviour
{
    [Header("Winow列表")]
    public NewUIWindow[] uiWindows;
    [Header("tip列表")]
    public NewUITip[] uiTips;
    [Header("dlg列表")]
    public NewUIDlg[] uiDlgs;
    public static UIMgr Instance;
    //存储的窗口
    private Dictionary<UIWindowID, NewUIWindow> _dicWindow = new Dictionary<UIWindowID, NewUIWindow>();
    private Dictionary<UITipId, NewUITip> _dicTip = new Dictionary<UITipId, NewUITip>();
    private Dictionary<UIDlgId, NewUIDlg> _dicDlg = new Dictionary<UIDlgId, NewUIDlg>();
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Debug.Log("UIMgr Start");
        InitData();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Backspace) || Input.GetKeyDown(KeyCode.Escape))
        {

            Debug.Log("退出");
            AdControl.Instance.ShowAd(AdLocation.quit);

            Debug.LogError("Input.GetKeyDown(KeyCode.Backspace)");
            // A return of 1 hands exit to the native side; off a device, the fallback 0 leads to
            // the in-game dialog.
            if (AndroidUtil.Instance.OnExit() == 1)
            {
                Debug.LogError("走安卓的退出....");
                AndroidUtil.Instance.OnFinish();
            }
            else
            {
                Debug.Log("游戏退出");
                Instance.ShowDlg(UIDlgId.ExitGame);
            }
        }
    }

    private void InitData()
    {
        for (int i = 0; i < uiWindows.Length; i++)
        {
            NewUIWindow window = uiWindows[i];
            UIWindowID id = window.window;
            // When two entries share an id, the first one in the array wins and later ones are
            // skipped.
            if (_dicWindow.TryGetValue(id, out window))
                continue;
            _dicWindow[id] = uiWindows[i];
        }
        for (int i = 0; i < uiTips.Length; i++)
        {
            NewUITip tip = uiTips[i];
            UITipId id = tip.tip;
            if (_dicTip.TryGetValue(id, out tip))
                continue;
            _dicTip[id] = uiTips[i];
        }
        for (int i = 0; i < uiDlgs.Length; i++)
        {
            NewUIDlg dlg = uiDlgs[i];
            UIDlgId id = dlg.dlg;
            if (_dicDlg.TryGetValue(id, out dlg))
                continue;
            _dicDlg[id] = uiDlgs[i];
        }
    }

    /// <summary>
    /// 改变窗口
    /// </summary>
    /// <param name="id"></param>
    public void ChangeWindow(UIWindowID id)
    {
        // An id not registered here hides every window.
        foreach (UIWindowID window in _dicWindow.Keys)
        {
            if (id == window)
            {
                _dicWindow[window].Show();
            }
            else
            {
                _dicWindow[window].Hide();
            }
        }
    }

    public void ShowDlg(UIDlgId id)
    {
        // Indexing throws KeyNotFoundException for an unregistered id, as in HideDlg and ShowTip.
        _dicDlg[id].Show();
    }

    public void HideDlg(UIDlgId id)
    {
        _dicDlg[id].Hide();
    }

    public void ShowTip(UITipId id, Params.Params p = null)
    {
        // The tip is shown before its parameters are set, and p defaults to null.
        _dicTip[id].Show();
        _dicTip[id].GetComponent<NewUITip>().SetParam(p);
    }

}
