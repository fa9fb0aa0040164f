/*
 * Skin table. reset parses rows into the serialized list. initDict builds a lookup by skin index
 * plus a map from required level to skin index for level-unlock skins. Every query builds the
 * dictionaries lazily, and unknown indexes give null or false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class SkinConfig : AbstractConfig
{

    private Dictionary<int, SkinItemInfo> _dic;
    private Dictionary<int, int> _dicPassLevel;

    [SerializeField]
    private List<SkinItemInfo> _skinItemInfos;

    public override void reset(List<List<string>> data)
    {
        if (_skinItemInfos == null)
        {
            _skinItemInfos = new List<SkinItemInfo>();
        }
        else
        {
            _skinItemInfos.Clear();
        }

        foreach (var roadData in data)
        {
            _skinItemInfos.Add(SkinItemInfo.Parse(roadData));
        }
    }


    public override void generalList()
    {
        throw new NotImplementedException();
    }

    public override void initDict()
    {
        if (_dic == null)
        {
            _dic = new Dictionary<int, SkinItemInfo>();
            _dicPassLevel = new Dictionary<int, int>();
        }
        else
        {
            _dic.Clear();
        }
        foreach (var v in _skinItemInfos)
        {
            _dic[v.index] = v;
            if (v.getType == SkinType.level)
            {
                // Keyed by num, the level requirement. For example, skin 7 with num 10 stores [10]
                // = 7. Two level skins with the same num leave the later one.
                _dicPassLevel[v.num] = v.index;
            }
        }
    }
    public SkinItemInfo GetSkinInfo(int index)
    {
        SkinItemInfo skinInfo = null;
        if (_dic == null)
        {
            initDict();
        }
        if (_dic.ContainsKey(index))
        {
            skinInfo = _dic[index];
        }
        return skinInfo;
    }
    public int GetSkinNum()
    {
        // Counts list rows, so duplicate indexes are counted each time.
        return _skinItemInfos.Count;
    }

    /// <summary>
    /// 根据道具编号判断是不是视频类型
    /// </summary>
    public bool IsVedioType(int indx)
    {
        if (_dic == null)
        {
            initDict();
        }
        // An unknown index returns false.
        if (_dic.ContainsKey(indx))
        {
            if (_dic[indx].getType == SkinType.vedio)
            {
                return true;
            }
        }
        return false;
    }
    public bool IsPassLevelType(int index)
    {
        if (_dic == null)
        {
            initDict();
        }
        if (_dic.ContainsKey(index))
        {
            if (_dic[index].getType == SkinType.level)
            {
                return true;
            }
        }
        return false;
    }

    public Dictionary<int, int> ReturnPassLevelDic()
    {
        if (_dic == null)
        {
            initDict();
        }
        // Returns the live dictionary, so any change made by the caller alters the config itself.
        return _dicPassLevel;
    }
}
