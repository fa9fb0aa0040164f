/*
 * Tracks which skins the player owns, the selected skin and per-skin progress counts, and persists
 * all three in PlayerPrefs. The singleton takes its SkinConfig from Launch on first access, and
 * every lookup checks an index against that config. LoadSkinStatus must run before anything
 * touches the dictionaries, which are null until then. Ownership changes go through AddSkin,
 * BuySkin or video progress. Each ends in SaveStatus, which writes the selected index and the
 * owned set as one string that ParseSkinByString reads back.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinMgr  
{
    private int _curSkinIndex = 1;
    private static SkinMgr _instance;
    /// <summary>
    /// AddSkin and BuySkin store 1; only the key marks ownership.
    /// </summary>
    public Dictionary<int, int> dicSkins;                   //皮肤持有状态(index, &*)

    /// <summary>
    /// Counts watched videos per skin; GetLevelNum reads the same dictionary for level-pass
    /// progress.
    /// </summary>
    public Dictionary<int, int> dicSkinVedioNums;            //看视频皮肤视频数量(index, num)

    private readonly string Key_SkinStatus = "Key_SkinStatus";
    private readonly string Key_curSkinIndex = "Key_curSkinIndex";

    private readonly string Key_SkinVedioNumStatus = "Key_SkinVedioNumStatus";

    private SkinConfig _skinConfig;

    private SkinMgr()
    {
        _skinConfig = Launch.Instance._skinConfig;
    }

    public static SkinMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new SkinMgr();
            }
            return _instance;
        }
    }

    public int CurSkinIndex {
        get {
            return _curSkinIndex;
        }
    }

    /// <summary>
    /// 初始化皮肤状态(游戏登陆时初始化)
    /// </summary>
    public void LoadSkinStatus()
    {
        dicSkins = new Dictionary<int, int>();
        dicSkinVedioNums = new Dictionary<int, int>();

        //第一次进入游戏初始化皮肤
        if (Launch.isFirstEnterGame)
        {
            // Runs before the saved string is read: AddSkin saves skin 1, and the parse below then
            // skips the key already present.
            AddSkin(1);
        }

        string _strSkinStatus = PlayerPrefs.GetString(Key_SkinStatus, string.Empty);
        ParseSkinByString(_strSkinStatus, ref dicSkins, true);

        // Read from its own int key, because the parser ignores the index prefix inside the status
        // string.
        _curSkinIndex = PlayerPrefs.GetInt(Key_curSkinIndex, 1);

        string _strSkinVedioNumStatus = PlayerPrefs.GetString(Key_SkinVedioNumStatus, string.Empty);
        ParseSkinByString(_strSkinVedioNumStatus, ref dicSkinVedioNums, true);
    }

    /// <summary>
    ///添加和保存皮肤(添加指定index的皮肤)
    /// </summary>
    /// <param name="iSkinIndex"></param>
    public void AddSkin(int iSkinIndex)
    {
        //皮肤不存在则直接返回
        if (_skinConfig.GetSkinInfo(iSkinIndex) == null) { return; }

        //皮肤不存在则添加
        if (!dicSkins.ContainsKey(iSkinIndex))
        {
			// An owned skin is reselected and saved without changing its value.
			dicSkins.Add (iSkinIndex, 1);
        }

        _curSkinIndex = iSkinIndex;

        //皮肤状态保存
        SaveStatus();
    }

    public void SaveStatus()
    {
        // With skin 2 selected and skins 1 and 2 owned, the string is "2:1, 1;2, 1;".
        string _data = string.Format("{0}:", _curSkinIndex);
        foreach (KeyValuePair<int, int> _dic in dicSkins)
        {
            _data += string.Format("{0}, {1};", _dic.Key, _dic.Value);
        }

        PlayerPrefs.SetInt(Key_curSkinIndex, _curSkinIndex);
        PlayerPrefs.SetString(Key_SkinStatus, _data);
    }

    private void SaveSkinVedioNum(int index)
    {
        // ParseSkinByString discards the part before the colon, so this index is not read back.
        string _data = string.Format("{0}:", index);
        foreach (KeyValuePair<int, int> _dic in dicSkinVedioNums)
        {
            _data += string.Format("{0}, {1};", _dic.Key, _dic.Value);
        }

        PlayerPrefs.SetString(Key_SkinVedioNumStatus, _data);
    }
    /// <summary>
    ///转换皮肤
    /// </summary>
    /// <param name="iSkinIndex"></param>
    public void SwitchSkin(int iSkinIndex)
    {
        //皮肤不存在则直接返回
        if (_skinConfig.GetSkinInfo(iSkinIndex) == null) { return; }

        _curSkinIndex = iSkinIndex;

        //皮肤状态保存
        SaveStatus();
    }

    /// <summary>
    /// 皮肤总数
    /// </summary>
    /// <returns></returns>
    public int GetSkinTotalNumber()
    {
        return _skinConfig.GetSkinNum();
    }

    /// <summary>
    /// 皮肤信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public SkinItemInfo GetSkinItemInfo(int index)
    {
        return _skinConfig.GetSkinInfo(index);
    }

    /// <summary>
    /// 购买指定index的皮肤
    /// </summary>
    /// <param name="iSkinIndex"></param>
    public void BuySkin(int iSkinIndex)
    {
        // Unlike AddSkin, choosing the already selected skin returns early; coins are not touched
        // in this method.
        Debug.LogError("BuySkin" + iSkinIndex);

        //皮肤已经为当前皮肤或皮肤不存在，直接返回
        if (iSkinIndex == _curSkinIndex || _skinConfig.GetSkinInfo(iSkinIndex) == null) { return; }

        //否则购买皮肤
        if (!dicSkins.ContainsKey(iSkinIndex))
        {
            dicSkins.Add(iSkinIndex, 1);
        }

        _curSkinIndex = iSkinIndex;

        SaveStatus();
    }

    /// <summary>
    /// 是否拥有指定index的皮肤
    /// </summary>
    /// <param name="iSkinIndex"></param>
    /// <returns></returns>
    public bool isOwnSkin(int iSkinIndex)
    {
        if (dicSkins.ContainsKey(iSkinIndex))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 增加指定index的皮肤的视频数量
    /// </summary>
    /// <param name="iSkinIndex"></param>
    public void AddSkinVedioNum(int iSkinIndex, System.Action cb = null)
    {
        //皮肤存在且类型为视频类,尚不拥有皮肤，则增加视频数量
        if (_skinConfig.GetSkinInfo(iSkinIndex) == null) { return; }

        if (!dicSkins.ContainsKey(iSkinIndex) && _skinConfig.IsVedioType(iSkinIndex))
        {
            // Each call records one more video and grants the skin at the last one: with num 3,
            // the calls record 1, 2, 3, and the third grants it; with num 1, the first does.
            if (dicSkinVedioNums.ContainsKey(iSkinIndex))
            {
                dicSkinVedioNums[iSkinIndex]++;
            }
            else
            {
                dicSkinVedioNums.Add(iSkinIndex, 1);
            }
            if (GetSkinVedioNum(iSkinIndex) <= 0)
            {
                AddSkin(iSkinIndex);
            }
        }

        // Saved even when nothing was counted. The callback runs whether or not a video was
        // recorded, but not for an index missing from the config.
        SaveSkinVedioNum(iSkinIndex);

        if (cb != null)
            cb();
    }

    /// <summary>
    /// 获取指定index的皮肤的剩余视频数量
    /// </summary>
    /// <param name="iSkinIndex"></param>
    /// <returns></returns>
    public int GetSkinVedioNum(int iSkinIndex)
    {
        //皮肤不存在则直接返回
        if (_skinConfig.GetSkinInfo(iSkinIndex) == null) { return 0; }

        if (dicSkinVedioNums.ContainsKey(iSkinIndex))
        {
            // Remaining count is the configured num minus the videos recorded; with num 3 and two
            // recorded, 1 remains.
            return _skinConfig.GetSkinInfo(iSkinIndex).num - dicSkinVedioNums[iSkinIndex];
        }

        return  _skinConfig.GetSkinInfo(iSkinIndex).num;
    }

    /// <summary>
    /// 是不是视频类皮肤
    /// </summary>
    /// <param name="iSkinIndex"></param>
    /// <returns></returns>
    public bool IsVedioType(int iSkinIndex)
    {
        return _skinConfig.IsVedioType(iSkinIndex);
    }

    public bool IsPassLevelType(int index)
    {
       return _skinConfig.IsPassLevelType(index);
    }

    /// <summary>
    /// 剩余指定index的皮肤的剩余通关数量
    /// </summary>
    /// <param name="iSkinIndex"></param>
    /// <returns></returns>
    public int GetLevelNum(int iSkinIndex)
    {
        //皮肤不存在则直接返回
        if (_skinConfig.GetSkinInfo(iSkinIndex) == null) { return 0; }

        if (dicSkinVedioNums.ContainsKey(iSkinIndex))
        {
            return _skinConfig.GetSkinInfo(iSkinIndex).num - dicSkinVedioNums[iSkinIndex];
        }

        return _skinConfig.GetSkinInfo(iSkinIndex).num;
    }

    /// <summary>
    /// 是否存在直接根据关卡送指定皮肤类型
    /// </summary>
    /// <param name="curLevel"></param>
    /// <param name="skinIndex"></param>
    /// <returns></returns>
    public bool CheckPassLevelType(int curLevel,out int skinIndex)
    {
        skinIndex = 0;
        Dictionary<int, int> dicPassLevels = _skinConfig.ReturnPassLevelDic();
        // A level absent from the map leaves skinIndex 0, and an entry of 0 also counts as no
        // reward; level 5 mapped to 3 returns true with skinIndex 3.
        dicPassLevels.TryGetValue(curLevel, out skinIndex);
        if (skinIndex != 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 当前金币是否能购买任意一款皮肤
    /// </summary>
    /// <returns></returns>
    public bool IsEnoughCoinBuySkin()
    {
        bool isEnough = false;
       
        // Every unowned skin sold for gold is priced against the coins. The result is false when
        // none of them is affordable, or every skin is owned.
        for (int i = 1; i <= GetSkinTotalNumber(); i++)
        {
            // Skins are numbered from 1 to the configured total in this loop.
            if (!isOwnSkin(i) && _skinConfig.GetSkinInfo(i).getType == SkinType.jewel && GoldMgr.Instance.GetCoin >= _skinConfig.GetSkinInfo(i).price)
            {
                isEnough = true;
                break;
            }
        }

        return isEnough;
    }

    private void ParseSkinByString(string data, ref Dictionary<int, int> dic, bool checkExist)
    {
        if (data == null || data.Length == 0) { return; }

        // Trace of "2:1, 1;2, 1;": the colon split gives "2" and "1, 1;2, 1;", and the semicolons
        // give "1, 1" and "2, 1". Each comma pair adds key 1 and key 2 with value 1, and int.Parse
        // accepts the leading space. A lone colon leaves no entries, so reading subStr[0] throws.
        string[] subStr = data.Split(new char[] { ':' }, System.StringSplitOptions.RemoveEmptyEntries);

        string _subSkinData = string.Empty;
        if (subStr.Length >= 2)
        {
            _subSkinData = subStr[1];
        }
        else
        {
            // A string with no colon is treated as pairs only. "1:" from a save with no owned
            // skins yields just "1", which has no comma pair and adds nothing.
            _subSkinData = subStr[0];
        }
        if (_subSkinData == null)
            return;
        string[] _skinStr = _subSkinData.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

        foreach (var itSkin in _skinStr)
        {
            string[] _skinInfo = itSkin.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);

            if (_skinInfo.Length >= 2)
            {
                int _key = int.Parse(_skinInfo[0]);
                int _value = int.Parse(_skinInfo[1]);

                // With checkExist true, a key already present keeps its value instead of making
                // Add throw.
                if (!checkExist || !dic.ContainsKey(_key))
                {
                    dic.Add(_key, _value);
                }
            }
        }
    }
}
