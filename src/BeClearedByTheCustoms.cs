/*
 * Grants a random reward after a level is cleared. RandomProp takes the finished level from
 * SceneControl and rolls a number from 1 to 100. The roll gives either a skin or a small amount of
 * gold. The skin path looks up the item and its icon, shows a tip, hides the treasure dialog, then
 * applies and records the skin. The gold path adds gold, sets up GoldHint and shows its tip. Awake
 * publishes the component through the static Instance.
 */
using UnityEngine;

public class BeClearedByTheCustoms : MonoBehaviour
{
    public static BeClearedByTheCustoms Instance;
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so rolls run from 1 to 100.
    /// </summary>
    int maxRandomNum = 101;
    int minRandowNum = 1;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {

    }
    public void TreasureClickAD()
    {
        AdControl.Instance.ShowAd(AdLocation.treasure);
        // When AdControl.user is true, an extra Android callback with "5" follows the ad request.
        if (AdControl.user == true)
            AdControl.Instance.AndroidCallBack("5");
    }

    /// <summary>
    /// 随机各种概率
    /// </summary>
    public void RandomProp()
    {
        // The cleared level is CurLevel minus one, so this expects AddCurLevel to have run
        // already.
        int clearedLevel = SceneControl.Instance.CurLevel-1;
        Debug.Log("第"+clearedLevel+"关");
        if (clearedLevel == 10)
        {
            PropProbability(50);
        }
        else
        {
            PropProbability(10);
        }
    }

    /// <summary>
    /// P代表Probability是概率
    /// </summary>
    void PropProbability(int Probability)
    {
        int Randomnum = Random.Range(minRandowNum, maxRandomNum);
        Debug.Log("Randomnum" + Randomnum);
        // Probability is a percentage. With 50, rolls 1–50 give a skin and 51–100 give gold; the
        // two checks are complementary, so exactly one reward fires.
        if (Randomnum <= Probability)
            Skin();
        if (Randomnum > Probability)
            Gold();
    }

    void Skin()
    {
        // The upper bound is exclusive, so the skin index is 1 to 9.
        int skinnum = Random.Range(1, 10);
        Debug.Log("皮肤：" + skinnum);
        SkinItemInfo skin = SkinMgr.Instance.GetSkinItemInfo(skinnum);
        Sprite skinimg = Launch.Instance._skinImageConfig.GetSkinIocn(skin.itemName);
        UIMgr.Instance.ShowTip(UITipId.daoJu, Params.Factory.Create(skinimg));
        UIMgr.Instance.HideDlg(UIDlgId.Treasure);
        SkinSys.Instance.SetSkinComponent(skinnum);
        SkinMgr.Instance.BuySkin(skinnum);
    }
    void Gold()
    {
        // Awards 1 to 10 gold.
        int goldnum = Random.Range(1, 11);
        Debug.Log("金币数：" + goldnum);
        GoldMgr.Instance.AddGold(goldnum);
        GoldHint.goldnum = goldnum.ToString();
        GoldHint.IsSwitchScene = false;
        UIMgr.Instance.HideDlg(UIDlgId.Treasure);//如果不隐藏就会将道具遮挡
        UIMgr.Instance.ShowTip(UITipId.goldHint);
    }
}
