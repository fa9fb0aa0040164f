/*
 * Maps each NodeType to its NodeTypeInfo row. reset parses rows into the serialized list, and
 * initDict indexes them, with later rows of the same type overwriting earlier ones.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NodeTypeConfig:AbstractConfig
{
    [SerializeField]
    private List<NodeTypeInfo> _list;
    private Dictionary<NodeType,NodeTypeInfo> _dic;
    public override void reset(List<List<string>> data)
    {
        if (_list == null)
        {
            _list = new List<NodeTypeInfo>();
        }
        else
        {
            _list.Clear();
        }
        foreach(var roadData in data)
        {
            _list.Add(NodeTypeInfo.Parse(roadData));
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
            _dic=new Dictionary<NodeType, NodeTypeInfo>();
        }
        else
        {
            _dic.Clear();
        }
        foreach(var v in _list)
        {
            _dic[v.type] = v;
        }
    }

    public NodeTypeInfo GetTypeInfo(NodeType type)
    {
        if(_dic == null)
        {
            initDict();
        }
        // The indexer throws KeyNotFoundException for a type with no row, unlike the other
        // configs' lookups, which return null.
        return _dic[type];
    }
}
