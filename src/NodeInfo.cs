/*
 * One node row parsed from five string columns: index, node type, spacing, direction and move
 * axis.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class NodeInfo
{
    /// <summary>
    /// 节点ID
    /// </summary>
    public int index;
    /// <summary>
    /// 节点类型
    /// </summary>
    public NodeType nodeType;
    /// <summary>
    /// 两块板子之间的间距
    /// </summary>
    public float spacing;
    /// <summary>
    /// 两端平台之间的方位
    /// </summary>
    public Direction dir;
    /// <summary>
    /// 平台的移动方式
    /// </summary>
    public MoveAxis moveAxis;

    public static NodeInfo Parse(List<string> list)
    {
        // The parses throw on malformed text or missing columns, float.Parse uses the current
        // culture, and the enum casts accept any integer.
        return new NodeInfo
        {
            index = int.Parse(list[0]),
            nodeType = (NodeType)int.Parse(list[1]),
            spacing = float.Parse(list[2]),
            dir = (Direction)int.Parse(list[3]),
            moveAxis = (MoveAxis)int.Parse(list[4])
        };
    }
}
