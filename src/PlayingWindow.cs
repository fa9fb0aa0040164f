/*
 * In-run HUD that mirrors score and coins from SceneControl each frame and switches among the run,
 * revive and settlement panels. The coin text is copied into CloseAnAccountCoin, which
 * DoubleReward later parses to pay out. The ad buttons call AdControl.ShowAd and, when
 * AdControl.user is set, call AndroidCallBack at once with a fixed code string.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayingWindow : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so the last PlayingWindow to wake is the one other code reaches.
    /// </summary>
    public static PlayingWindow Instance; 
    [Header("复活界面")]
    public GameObject revivePanel;
    [Header("运行界面")]
    public GameObject runPanel;
    [Header("结算界面")]
    public GameObject CloseAnAccount;
    [Header("复活框")]
    public GameObject reviveBtn;
    [Header("重新开始按钮")]
    public GameObject restartBtn;
    [Header("双倍奖励按钮")]
    public GameObject rweardBtn;
    [Header("积分")]
    public Text score;
    [Header("金币")]
    public Text coin;
    [Header("结算金币")]
    public Text CloseAnAccountCoin;
    void Awake () {
        Instance = this;
    }
    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
        // Strings are compared first so the Text is only reassigned when the value changes.
        if (!score.text.Equals (SceneControl.Instance.PlayScore.ToString ())) {
            score.text = SceneControl.Instance.PlayScore.ToString ();
        }
        if (!coin.text.Equals (SceneControl.Instance.Playcoin.ToString ())) {
            coin.text = SceneControl.Instance.Playcoin.ToString ();
            //计算金币
            CloseAnAccountCoin.text = coin.text;
        }
    }
    public void ShowRevivePanel () {
        Debug.Log ("界面");
        revivePanel.SetActive (true);
        runPanel.SetActive (false);
        // Only one revive is offered per run: once _isRevived is true, the panel shows the restart
        // button in place of revive.
        if (SceneControl.Instance._isRevived) {
            reviveBtn.SetActive (false);
            restartBtn.SetActive (true);
        } else {
            reviveBtn.SetActive (true);
            restartBtn.SetActive (false);
        }

    }
    public void HandleCloseAnAccountClick() {
        AdControl.Instance.ShowAd(AdLocation.reset);
        Debug.Log("金币结算");
        int coin=System.Convert.ToInt32(CloseAnAccountCoin.text.ToString());
        revivePanel.SetActive(false);
        RoadMgr.Instance.RestartGame();
    } 
    public void HandleRestartClick () {
        Debug.Log ("点击跳过");
        RoadMgr.Instance.RestartGame ();
    }
    public void HandleReViveClick () {
        Debug.Log ("复活");
        AdControl.Instance.ShowAd(AdLocation.revive);
        // Called directly with "1" when AdControl.user is true.
        if(AdControl.user){
            AdControl.Instance.AndroidCallBack("1");
        }
    }
    public void HandleDoubleRewardClick() {
        Debug.Log("双倍奖励");
        AdControl.Instance.ShowAd(AdLocation.DoubleReward);
        if(AdControl.user){
            AdControl.Instance.AndroidCallBack("4");
        }
    }
    public void DoubleReward() {
        // Reads the settlement coins that Update copied from the run, for example 15, adds 15
        // through AddGold and sets the hint text to "30".
        int coin = System.Convert.ToInt32(CloseAnAccountCoin.text.ToString());
        Debug.Log("结算金币数："+coin);
        GoldMgr.Instance.AddGold(coin);
        // With zero coins the hint values are left as they were, but the tip is still shown.
        if(coin!=0){
            GoldHint.goldnum=(coin*2).ToString();
            GoldHint.IsSwitchScene=true;
        }
        
        UIMgr.Instance.ShowTip(UITipId.goldHint);
        // Hiding the button stops the reward from being claimed again from this panel.
        rweardBtn.SetActive(false);
    }



    /// <summary>
    /// Restores the run panel, has RoadMgr revive the player and marks the revive as used, so the
    /// next ShowRevivePanel offers restart only.
    /// </summary>
    public void Revived () {
        revivePanel.SetActive (false);
        runPanel.SetActive (true);
        RoadMgr.Instance.ReVive ();
        SceneControl.Instance._isRevived = true;
    }

    public void ShowReviveBtn () {
        reviveBtn.SetActive (true);
        restartBtn.SetActive (true);
    }

    public void ReviveCountDonwFnish () {

    }
    /// <summary>
    /// The banner ad is requested every time the window is enabled.
    /// </summary>
    private void OnEnable () {
        AdControl.Instance.ShowAd(AdLocation.playingWindowBanner);
    }
}
