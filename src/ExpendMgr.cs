/*
 * Performs a gold purchase: Buy asks the shared GoldMgr to spend the price and reports success or
 * failure through the caller's callback before returning.
 */
using System;
using UnityEngine;

public class ExpendMgr
{
    private static ExpendMgr _instance = null;
    public ExpendMgr()
    {
        
    }
    public static ExpendMgr Instance
    {
        get
        {
            // The instance is created on first access.
            if (_instance == null)
            {
                _instance = new ExpendMgr();
            }
            return _instance;
        }
    }
    public void Buy(int price,Action<bool>cb)
    {
       bool sucess = GoldMgr.Instance.SpendGold(price);
        if (sucess)
        {
            cb(true);
        }
        else
        {
            cb(false);
        }
    }
}
