/*
 * One stage row of six columns: id, name, description, start and end node ids, and the number of
 * road segments. The name and description stay as text, and the other fields use int.Parse, which
 * throws on malformed text.
 */
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class StageInfo
{
    /// <summary>
    /// 关卡编号
    /// </summary>
    public int stageId;
    /// <summary>
    /// 关卡名称
    /// </summary>
    public string stageName;
    /// <summary>
    /// 描述
    /// </summary>
    public string desc;
    /// <summary>
    /// 节点ID
    /// </summary>
    public int startNodeId;

    /// <summary>
    /// Read from the fifth column, between startNodeId and length.
    /// </summary>
    public int endNodeId;
   /// <summary>
   /// 途径的路段个数
   /// </summary>
    public int length;

    public static StageInfo Parse(List<string> list)
    {
        return new StageInfo
        {
            stageId = int.Parse(list[0]),
            stageName = list[1],
            desc = list[2],
            startNodeId = int.Parse(list[3]),
            endNodeId = int.Parse(list[4]),
            length = int.Parse(list[5])
        };
    }
}
