/*
 * Result dialog that, on enable, stops play and checks whether the level before CurLevel unlocks a
 * skin; if so it shows the item tip, puts the skin on the car and records it as owned. Its button
 * moves on to the next level.
 */
using UnityEngine;

public class ResultDlg : MonoBehaviour {

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
    private void OnEnable () {
        SceneControl.Instance.isPlaying = false;
        int index = 0;
        // CheckPassLevelType writes the unlocked skin's index to index, which is used only when it
        // returns true.
        bool result = SkinMgr.Instance.CheckPassLevelType (SceneControl.Instance.CurLevel - 1, out index);
        Debug.Log ("index:" + index);
        if (result) {
            SkinItemInfo temSkinItemInfo = SkinMgr.Instance.GetSkinItemInfo (index);
            Sprite sp = Launch.Instance._skinImageConfig.GetSkinIocn (temSkinItemInfo.itemName);
            UIMgr.Instance.ShowTip (UITipId.daoJu, Params.Factory.Create (sp));
            SkinSys.Instance.SetSkinComponent (index);
            SkinMgr.Instance.BuySkin (index);
        }
    }
    /// <summary>
    /// Advances the road, closes the dialog and shows the ruler button again for the new level.
    /// </summary>
    public void HandleOnClick () {
        RoadMgr.Instance.EnterNextLevel ();
        this.gameObject.SetActive (false);
        UIUseARuler.Instance.rulerButton.SetActive (true);
    }
}
