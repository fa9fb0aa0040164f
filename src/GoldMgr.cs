/*
 * Keeps the player's coin count in a lazily created singleton and saves it to PlayerPrefs on every
 * change. Init must run first, and until then the count is 0.
 */
using UnityEngine;

public class GoldMgr
{
    private static GoldMgr _instance;
    private int coin = 0;

    private readonly string Key_GoldCount = "Key_GoldCount";
    public GoldMgr()
    {
    }

    public int GetCoin
    {
        get
        {
            return coin;
        }
    }

    public static GoldMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GoldMgr();
            }
            return _instance;
        }
    }

    public void Init()
    {
        // With nothing saved yet, a new player starts with 20 coins.
        coin = PlayerPrefs.GetInt(Key_GoldCount,20);
    }

    public void AddGold(int gold)
    {
        coin += gold;
        PlayerPrefs.SetInt(Key_GoldCount,coin);
    }

    public bool SpendGold(int gold)
    {
        if (coin < gold)
        {
            return false;
        }
        AddGold(-gold);
        return true;
    }
}
