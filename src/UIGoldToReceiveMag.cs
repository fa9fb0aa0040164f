/*
 * Free-gold button with a cooldown. GoldsGive adds 10 coins and starts cooling; Update then counts
 * down in whole seconds, shows mm:ss and swaps the gold button for the countdown. The state is
 * saved to PlayerPrefs under IsCooling and RemainCoolingTime, so a cooldown carries over into the
 * next session.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIGoldToReceiveMag : MonoBehaviour {
    public static UIGoldToReceiveMag Instance {
        get {
            return instance;
        }
    }

    public bool EnterCooling {
        get {
            return enterCooling;
        }

        set {
            enterCooling = value;
        }
    }

    [Header("免费金币倒计时")]
    public GameObject GoldCountDown;
    [Header("记时UI")]
    public Text timetext;
    [Header("免费金币")]
    public GameObject Gold;
    [Header("领取提示框")]
    public GameObject hint;
    //判断是否进入冷却状态 
    private bool enterCooling;

    private static UIGoldToReceiveMag instance;
    /// <summary>
    /// Static, so the remaining time is shared by every instance.
    /// </summary>
    private static float totalTime;
    private float intervalTime = 1f;
    private void Awake () {
        instance = this;
        bool cooling;
        // A missing or unparsable value leaves cooling false.
        bool.TryParse (PlayerPrefs.GetString ("IsCooling"), out cooling);
        EnterCooling = cooling;
        totalTime = PlayerPrefs.GetFloat ("RemainCoolingTime");
    }
    // Use this for initialization
    void Start () {
        transform.GetComponent<UIGoldToReceiveMag> ().enabled = true;
        // A stored 0 means no saved time or a finished cooldown, so the full 300 seconds is used.
        if (totalTime == 0f) {
            totalTime = 300;
        }
    }
    // Update is called once per frame
    void Update () {
        if (EnterCooling) {
            // For example, 125 seconds is shown as "02:05".
            timetext.text = string.Format ("{0:D2}:{1:D2}", (int) totalTime / 60, (int) totalTime % 60);
            Gold.SetActive (false);
            GoldCountDown.SetActive (true);
            Timing ();
            // totalTime only ever drops by whole seconds from 300, so it reaches exactly 0, which
            // resets the timer and ends the cooldown.
            if (totalTime == 0f) {
                totalTime = 300;
                EnterCooling = false;
                PlayerPrefs.SetString ("IsCooling", "false");
            }
            // Saved every frame so quitting mid-cooldown resumes at the same second.
            PlayerPrefs.SetFloat ("RemainCoolingTime", totalTime);
        } else {
            PlayerPrefs.SetString ("IsCooling", "false");
            Gold.SetActive (true);
            GoldCountDown.SetActive (false);
        }
    }
    #region 关闭提示框
    public void CloseHint () {
        hint.SetActive (false);
    }
    #endregion
    #region 倒计时
    private void Timing () {
        // Stops at 0 so the reset check above can catch it.
        if (totalTime > 0) {
            intervalTime -= Time.deltaTime;
            if (intervalTime <= 0) {
                // Adding one second carries any overshoot into the next one, for example -0.02
                // becomes 0.98.
                intervalTime++;
                totalTime--;
                timetext.text = string.Format ("{0:D2}:{1:D2}", (int) totalTime / 60, (int) totalTime % 60);
            }
        }
    }
    #endregion
    #region 广告
    public void GoldAD () {
        AdControl.Instance.ShowAd(AdLocation.freeGold);
        if (AdControl.user) {
            AdControl.Instance.AndroidCallBack ("2");
        }
    }
    #endregion
    #region 金币赠送 
    public void GoldsGive () {
        GoldMgr.Instance.AddGold (10);
        PlayerPrefs.SetString ("IsCooling", "true");
        Instance.EnterCooling = true;
        Instance.hint.SetActive (true);
    }
    #endregion
}
