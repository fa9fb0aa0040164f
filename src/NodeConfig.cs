/*
 * Holds node rows parsed from table data and looks them up by index. reset rebuilds the serialized
 * list from the rows. initDict rebuilds the dictionary keyed by NodeInfo.index, with later
 * duplicates overwriting earlier ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class NodeConfig : AbstractConfig
{
    private Dictionary<int, NodeInfo> _dic;

    [SerializeField] 
    private List<NodeInfo> _nodeInfos;


    public override void reset(List<List<string>> data)
    {
        if (_nodeInfos == null)
        {
            _nodeInfos = new List<NodeInfo>();
        }
        else
        {
            _nodeInfos.Clear();
        }

        foreach (var roadData in data)
        {
            _nodeInfos.Add(NodeInfo.Parse(roadData));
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
            _dic = new Dictionary<int, NodeInfo>();
        }
        else
        {
            _dic.Clear();
        }
        foreach (var v in _nodeInfos)
        {
            _dic[v.index] = v;
        }
    }

    public NodeInfo GetNodeInfo(int index)
    {
        NodeInfo nodeInfo = null;
        // The dictionary is built only when null, so after a reset it stays stale until initDict
        // is called again. An unknown index returns null.
        if (_dic == null)
        {
            initDict();
        }
        if (_dic.ContainsKey(index))
        {
            nodeInfo = _dic[index];
        }
        return nodeInfo;
    }
}
