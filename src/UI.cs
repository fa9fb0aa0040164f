/*
 * Defines ids for dialogs, tips and windows; each enum's first member, None, is its default zero
 * value.
 */
using UnityEngine;
using UnityEngine.UI;

public enum UIDlgId
{
    None,
    ResultDlg,
    SkinDlag,
    ExitGame,
    FreeGold,
    Treasure,
}

public enum UITipId
{
    None,
    buy,
    backJewel,
    freeJewel,
    daoJu,
    goldHint,
}

public enum UIWindowID
{
    None,
    Main,
    Result,
    Playing,
}
