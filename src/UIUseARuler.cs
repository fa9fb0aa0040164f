/*
 * Controls the ruler power-up UI, which has the get button, the description image and the touch
 * area. Showing the description disables the touch area's UITouchEvent, and hiding it enables it
 * again. Ruler turns the ruler on through Bridge, marks it used and hides the button, which
 * TheCurrentLevelUse also keeps hidden.
 */
using UnityEngine;

public class UIUseARuler : MonoBehaviour {
    [Header ("尺子获取按钮")]
    public GameObject rulerButton;

    [Header ("尺子说明栏")]
    public GameObject displayedImage;

    [Header ("触摸区域")]
    public GameObject Touch;
    UITouchEvent uitouch;
    bool isuse;
    private static UIUseARuler instance;
    [HideInInspector]
    public static UIUseARuler Instance {
        get {
            return instance;
        }
    }

    [HideInInspector]
    public bool Isuse {
        get {
            return isuse;
        }

        set {
            isuse = value;
        }
    }

    private void Awake () {
        instance = this;
    }
    void Start () {
        // uitouch is set in Start, so RulerOn and RuleronOff need Start to have run.
        uitouch = Touch.GetComponent<UITouchEvent> ();
    }

    #region 尺子显示
    public void RulerOn () {
        // The event system sends pointer events only to enabled components, so touches skip
        // UITouchEvent while the description is shown.
        uitouch.enabled = false;
        displayedImage.SetActive (true);
    }
    #endregion

    #region 尺子消失
    public void RuleronOff () {
        displayedImage.SetActive (false);
        uitouch.enabled = true;
    }
    #endregion

    #region 此关可用
    public void TheCurrentLevelUse () {
        if (Isuse) {
            rulerButton.SetActive (false);
        } else {
            rulerButton.SetActive (true);
        }
    }
    #endregion

    #region 广告
    public void RulerAD () {
        AdControl.Instance.ShowAd(AdLocation.useruler);
        if (AdControl.user) {
            AdControl.Instance.AndroidCallBack ("3");
        }
    }
    #endregion

    #region 得到尺子
    /// <summary>
    /// Marks the ruler used, closes the description and hides the button so it can't be claimed
    /// again.
    /// </summary>
    public void Ruler () {
        Bridge.RulerMgr (true);
        Instance.Isuse = true;
        Instance.RuleronOff ();
        Instance.rulerButton.SetActive (false);
    }
    #endregion
}
