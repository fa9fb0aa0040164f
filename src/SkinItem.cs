/*
 * One skin cell in the skin dialog, showing the icon, the price or a pass-level label. A click
 * equips the skin if it is owned, and for jewel skins it tries a purchase through ExpendMgr. After
 * a change it highlights itself through the owning SkinGroup.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinItem : MonoBehaviour {
    [Header ("皮肤Icon")]
    public Image skinIcon;

    [Header ("选中图标")]
    public GameObject selectImage;

    [Header ("需要购买图标")]
    public GameObject priceGo;

    [Header ("金币类型")]
    public GameObject coinType;

    [Header ("价格")]
    public Text price;
    /// <summary>
    /// 1-based skin index, set by SkinGroup from the skin info.
    /// </summary>
    public int index;

    [Header ("过关类型")]
    public GameObject passLevelType;

    [Header ("次数")]
    public Text passLevel;

    [HideInInspector]
    public SkinGroup skinGroup;
    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
    private void OnEnable () {

    }
    private void OnDisable () {

    }
    public void ClickSelect () {
        SkinItemInfo temSkinItemInfo = SkinMgr.Instance.GetSkinItemInfo (index);
        // An owned skin is made current, highlighted at slot index - 1, rebuilt on the car and
        // redrawn.
        if (SkinMgr.Instance.isOwnSkin (index)) {
            SkinMgr.Instance.SwitchSkin (index);
            skinGroup.SelectItem (index - 1);
            SkinSys.Instance.SetSkinComponent (index);
            refresh ();
        } else {

            int price = temSkinItemInfo.price;
            if (temSkinItemInfo.getType == SkinType.jewel) {
                // On success the car model is swapped, the skin is recorded as owned, the buy tip
                // shows this icon and the price marker is hidden; on failure the backJewel tip is
                // shown.
                ExpendMgr.Instance.Buy (price, (isSuccess) => {
                    if (isSuccess) {
                        Debug.LogError ("购买成功");
                        SkinSys.Instance.SetSkinComponent (index);
                        SkinMgr.Instance.BuySkin (index);
                        UIMgr.Instance.ShowTip (UITipId.buy, Params.Factory.Create (skinIcon.sprite));


                        skinGroup.SelectItem (index - 1);
                        selectImage.SetActive (true);
                        priceGo.SetActive (false);
                    } else {
                        UIMgr.Instance.ShowTip (UITipId.backJewel);
                        Debug.LogError ("金币不够");
                    }
                });

            } else if (temSkinItemInfo.getType == SkinType.vedio) {
                if (!SkinMgr.Instance.isOwnSkin (index)) {
                    
                    return;
                }
            } else if (temSkinItemInfo.getType == SkinType.level) {

            }
        }
    }
    public void SkinVideoCallBack () {
        // The video count is increased only while the current count is above zero; the cell is
        // redrawn either way.
        int temNum = SkinMgr.Instance.GetSkinVedioNum (index);
        Debug.LogError ("SkinVideoCallBack + num " + temNum );
        if (temNum > 0) {
            SkinMgr.Instance.AddSkinVedioNum (index);
        }
        refresh ();
    }
    public void refresh () {
        // Owned skins hide both the price and the pass-level markers.
        if (SkinMgr.Instance.isOwnSkin (index)) {
            priceGo.SetActive (false);
            passLevelType.SetActive (false);
        }
        // Level-unlock skins not yet owned replace the coin price with a label naming the level
        // from GetLevelNum.
        if (SkinMgr.Instance.IsPassLevelType (index) && !SkinMgr.Instance.isOwnSkin (index)) {
            coinType.SetActive (false);
            passLevelType.SetActive (true);
            passLevel.text = "通过第 " + SkinMgr.Instance.GetLevelNum (index).ToString () + "关获得";
        }
        SkinItemInfo temSkinItemInfo = SkinMgr.Instance.GetSkinItemInfo (index);
        // The icon and price text are always updated, whatever the ownership.
        skinIcon.sprite = Launch.Instance._skinImageConfig.GetSkinIocn (temSkinItemInfo.itemName);
        price.text = temSkinItemInfo.price.ToString ();
    }
}
