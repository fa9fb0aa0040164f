/*
 * Main menu window showing coins, best score, the sound icon and a red dot when a skin is
 * affordable, and routing the start, skin and sound buttons to the managers.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainWindow : MonoBehaviour {
    [Header ("金币")]
    public Text CoinText;

    [Header ("音效open精灵")]
    public Sprite openSp;

    [Header ("音效off精灵")]
    public Sprite offSp;
    [Header ("最高分")]
    public Text maxScore;

    [Header ("红点")]
    public Image redImage;
    public Image voiceImage;
    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        // Rewritten every frame, so gold changed anywhere shows here without an event.
        CoinText.text = GoldMgr.Instance.GetCoin.ToString ();
    }
    private void OnEnable () {
        Refresh ();
    }
    /// <summary>
    /// The FreeGold dialog closes together with the main window.
    /// </summary>
    private void OnDisable () {
        UIMgr.Instance.HideDlg (UIDlgId.FreeGold);
    }
    public void OnHandleStartGame () {
        UIMgr.Instance.ChangeWindow (UIWindowID.Playing);
        SceneControl.Instance.StartPlayerGame ();
    }
    public void OnHandleSkinClick () {
        UIMgr.Instance.HideDlg (UIDlgId.FreeGold);
        UIMgr.Instance.ShowDlg (UIDlgId.SkinDlag);
    }
    public void HandleOnVoiceClick () {
        SoundManager.Instance.SetSoundEffectStatus ();
        // The sound system and the icon are refreshed after the toggle so both match the new
        // state.
        SoundSys.Instance.refresh ();
        Refresh ();
    }
    public void Refresh () {
        maxScore.text = SceneControl.Instance.historyMaxScore.ToString ();
        bool state = SoundManager.Instance.GetCurVoiceState ();
        voiceImage.sprite = state ? openSp : offSp;
        // The red dot shows only while SkinMgr reports enough coins for a skin.
        redImage.gameObject.SetActive (SkinMgr.Instance.IsEnoughCoinBuySkin ());
    }

}
