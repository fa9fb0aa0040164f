/*
 * One node type row read from four string columns.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class NodeTypeInfo
{
    /// <summary>
    /// 类型ID
    /// </summary>
    public int id;
    /// <summary>
    /// 节点类型
    /// </summary>
    public NodeType type;
    /// <summary>
    /// 预制体名字
    /// </summary>
    public string prefabName;
    /// <summary>
    /// 描述
    /// </summary>
    public string dec;


    public static NodeTypeInfo Parse(List<string> list)
    {
        // Only id and type are parsed; prefabName and dec are stored as given. Fewer than four
        // columns throws.
        return new NodeTypeInfo
        {
            id = int.Parse(list[0]),
            type = (NodeType)int.Parse(list[1]),
            prefabName = list[2],
            dec = list[3]
        };
    }
}
