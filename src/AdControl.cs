/*
 * Connects ad requests with the rewards they grant. ShowAd sends the location number to the
 * Android side through AndroidUtil. AndroidCallBack later receives a numeric id as a string, maps
 * it to an EventCode and runs it through the event dictionary, whose handlers Start registers.
 * Each handler hands the reward to a singleton UI or gameplay object, and Awake publishes this
 * component as Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 用于处理广告的业务逻辑
/// </summary>
public class AdControl : MonoBehaviour
{
    public enum EventCode
    {
        revive = 1,//复活
        freeGold =2,//免费金币
        UseARuler=3,//拥有一个尺子
        freeJewel=4,//免费钻石
        doublegold=5,//双倍奖励
        treasure=6,//宝藏奖励
    }
    public static AdControl Instance;
    public static bool isOppo = false;//判断是否是欧珀手机
    EventDictionary<EventCode> mEventDic;
    public static bool user = false;
    private Dictionary<int, Action<bool>> mAdDic = new Dictionary<int, Action<bool>>();
    public void Awake()
    {
        Instance = this;
    }
    public void Start()
    {
        // AndroidCallBack dispatches to the handlers registered here, so these must be in place
        // before any callback arrives.
        eventDic.RegistEvent(AdControl.EventCode.UseARuler, GetRuler);
        eventDic.RegistEvent(AdControl.EventCode.freeGold, GetGold);
        eventDic.RegistEvent(AdControl.EventCode.revive, ReViveExecute);
        eventDic.RegistEvent(AdControl.EventCode.doublegold, DoubleReward);
        eventDic.RegistEvent(AdControl.EventCode.treasure, GetTreasureReward);
        Debug.Log("Start");
    }

    public void ShowAd(AdLocation location, Action<bool> callback=null)
    {
        Debug.LogError("AdLocation" + (int)location);
        // The enum's integer value is what the native side receives.
        AndroidUtil.Instance.sendAD((int)location);


    }
    public void HideAd()
    {
        AndroidUtil.Instance.UtiMethodVoidNoParam("HideAd");
    }

    /// <summary>
    /// 安卓回调  翻译接收到按钮等操作之后的枚举
    /// </summary>
    /// <param name="cbID"></param>
    public void AndroidCallBack(string cbID)
    {
        Debug.LogError("AndroidCallBcak"+cbID);
        // int.Parse throws on a non-numeric id, and an id outside 1 to 5 matches no case and does
        // nothing. The ids do not follow the enum values: 4 runs doublegold and 5 runs treasure.
        switch (int.Parse(cbID))
        {
            case 1:
                eventDic.Execute(EventCode.revive);
                break;
            case 2:
                eventDic.Execute(EventCode.freeGold);
                break;
            case 3:
                eventDic.Execute(EventCode.UseARuler);
                break;
            case 4:
                eventDic.Execute(EventCode.doublegold);
                break;
            case 5:
                eventDic.Execute(EventCode.treasure);
                break;
        }
    }
    public EventDictionary<EventCode> eventDic
    {
        get
        {
            // Created on first access, so Start's registrations and every later dispatch share one
            // instance.
            if (mEventDic == null)
            {
                mEventDic = EventDictionary<EventCode>.Create();
            }
            return mEventDic;
        }
    }
    private void GetRuler()
    {
        Debug.Log("使用尺子");
        UIUseARuler.Instance.Ruler();
    }
    private void GetGold()
    {
        UIGoldToReceiveMag.Instance.GoldsGive();
    }
    private void ReViveExecute()
    {
        PlayingWindow.Instance.Revived();
    }
    private void DoubleReward()
    {
        PlayingWindow.Instance.DoubleReward();
    }
    private void GetTreasureReward()
    {
        BeClearedByTheCustoms.Instance.RandomProp();
    }
}
