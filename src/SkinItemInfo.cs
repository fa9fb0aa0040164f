using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class SkinItemInfo
{
    ///<summary>
    ///道具ID
    ///</summary> 
    public int index;

    ///<summary>
    ///道具名称
    ///</summary> 
    public string itemName;

    ///<summary>
    ///获取方式（0 金币；1 视频；2 通关）
    ///</summary> 
    public SkinType getType;

    ///<summary>
    ///价格
    ///</summary> 
    public int price;

    ///<summary>
    ///模型名称
    ///</summary>
    public string modeName;

    ///<summary>
    ///通关要求或者视频要求
    ///</summary>
    public int num;
    /// <summary>
    /// Columns: index, name, get type, price, model name, num. getType codes: 0 gold, 1 video, 2
    /// level clear; num is the level or video count required.
    /// </summary>
    public static SkinItemInfo Parse(List<string> list)
    {
        return new SkinItemInfo
        {
            index = int.Parse(list[0]),
            itemName = list[1],
            getType = (SkinType)int.Parse(list[2]),
            price = int.Parse(list[3]),
            modeName = list[4],
            num = int.Parse(list[5])
        };
    }
}
