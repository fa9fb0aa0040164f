/*
 * Stage table keyed by stageId. reset parses rows into the serialized list, and initDict indexes
 * them, with later duplicates overwriting earlier ones. Lookups build the dictionary lazily and
 * return null for an unknown id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class StageConfig:AbstractConfig
{
    private Dictionary<int, StageInfo> _dic;

    [SerializeField]
    private List<StageInfo> _stageInfos;


    public override void reset(List<List<string>> data)
    {
        if (_stageInfos == null)
        {
            _stageInfos = new List<StageInfo>();
        }
        else
        {
            _stageInfos.Clear();
        }

        foreach (var roadData in data)
        {
            _stageInfos.Add(StageInfo.Parse(roadData));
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
            _dic = new Dictionary<int, StageInfo>();
        }
        else
        {
            _dic.Clear();
        }
        foreach (var v in _stageInfos)
        {
            _dic[v.stageId] = v;
        }
    }

    public StageInfo GetStageInfo(int sId)
    {
        StageInfo stageInfo = null;
        // After reset, the dictionary stays stale until initDict is called again.
        if (_dic == null)
        {
            initDict();
        }
        if (_dic.ContainsKey(sId))
        {
            stageInfo = _dic[sId];
        }
        return stageInfo;
    }

    public int GetStageNum()
    {
        if (_dic== null)
        {
            initDict();
        }
        // Counts dictionary entries, so duplicate stage ids count once.
        return _dic.Count;
    }
}
