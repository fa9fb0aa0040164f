/*
 * Skin dialog showing the coin count, redrawn only when it differs from GoldMgr; closing it brings
 * the FreeGold dialog back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinDlg : MonoBehaviour {
    public Text coin;
    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        if (coin.text == GoldMgr.Instance.GetCoin.ToString()) {
            return;
        }
        Refresh();
    }
    public void HideSkinDlg () {
        gameObject.SetActive (false);
        UIMgr.Instance.ShowDlg (UIDlgId.FreeGold);
    }
    private void OnEnable () {
        Refresh ();
    }
    void Refresh () {
        coin.text = GoldMgr.Instance.GetCoin.ToString ();
    }
}
