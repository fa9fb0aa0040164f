/// <summary>
/// 皮肤获取方式: the codes of SkinItemInfo.getType (0 gold, 1 video, 2 level clear).
/// </summary>
public enum SkinType
{
    jewel = 0,
    vedio = 1,
    level = 2,
}

public enum SoundType
{
    die,
    brake,
    eatCoin,
    levelUp,
    stretch,
    perfect,
    safe,
}

/// <summary>
/// How the car landed on the next platform.
/// </summary>
public enum CarState
{
    safe,
    perfect,
}

/// <summary>
/// LeftToRight bridges grow along +z, RightToLeft ones along -x.
/// </summary>
public enum BridgeType
{
    LeftToRight = 0,
    RightToLeft = 1,
}

/// <summary>
/// The direction from one platform to the next; the values match BridgeType's.
/// </summary>
public enum Direction
{
    LeftToRight = 0,
    RightToLeft = 1,
}

public enum NodeType
{
    normal = 0,
}

public enum MoveAxis
{
    none = 0,
}

/// <summary>
/// Where an ad is asked for; AndroidUtil.sendAD passes the number to the Android side.
/// </summary>
public enum AdLocation
{
    mainWindowBanner = 1,
    mainWindow,
    playingWindowBanner,
    revive,
    freeGold,
    useruler,
    DoubleReward,
    treasure,
    reset,
    quit,
}
