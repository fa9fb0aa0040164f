/*
 * Wraps the native Java helper class through Unity's AndroidJavaClass bridge, with one typed query
 * or command per native method. The constructor fetches the class and its Instance object once for
 * the lazily created singleton, and the fields stay null if that fails. UtilMethod and
 * UtilStaticMethod catch every exception and return the caller's default. So away from a device,
 * or when a native method is missing, each query returns its built-in fallback instead of failing.
 * Most flags then compare the returned integer with 1.
 */
using System;
using UnityEngine;
public class AndroidUtil
{
    private static AndroidUtil sInstance = null;
    private AndroidJavaClass util_class = null;
    private AndroidJavaObject util_object = null;
public int curSendADIdx;
public bool isSendADLoad;
    /// <summary>
    /// Exceptions are swallowed here, leaving util_class and util_object null; later calls then
    /// throw inside their own try blocks and fall back to their defaults.
    /// </summary>
    public AndroidUtil()
    {
        try
        {
            util_class = new AndroidJavaClass("com.util.UtilAPI");
            util_object = util_class.CallStatic<AndroidJavaObject>("Instance");
        }
        catch (Exception)
        {
        }
    }
    public static AndroidUtil Instance
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = new AndroidUtil();
            }
            return sInstance;
        }
    }
    /// <summary>
    /// Calls a static Java method returning T, and returns the default when the call throws,
    /// including when util_class is null.
    /// </summary>
    private T UtilStaticMethod<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            result = util_class.CallStatic<T>(method, args);
        }
        catch (Exception)
        {
            result = defaultValue;
        }
        return result;
    }
    /// <summary>
    /// Same fallback rule as UtilStaticMethod, but calls the instance object obtained in the
    /// constructor.
    /// </summary>
    private T UtilMethod<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            result = util_object.Call<T>(method, args);
        }
        catch (Exception)
        {
            result = defaultValue;
        }
        return result;
    }
    public int OnExit()
    {
        Debug.LogError("ExitGame");
        return UtilMethod<int>(0, "ExitGame");
    }
    public int OnFinish()
    {
        Debug.LogError("Finish");
        return UtilMethod<int>(0, "Finish");
    }
    public bool IsQuickPay()
    {
        return UtilMethod<int>(0, "QuickPay") == 1;
    }
    public bool IsShowFreeJewel()
    {
        return UtilMethod<int>(0, "IsShowFreeJewel") == 1;
    }
    /// <summary>
    /// Fire-and-forget calls: failures are silently ignored and nothing is returned.
    /// </summary>
    public void UtilMethodVoid(string method, params object[] args)
    {
        try
        {
            util_object.Call(method, args);
        }
        catch (Exception)
        {
        }
    }
    public void UtiMethodVoidNoParam(string method)
    {
        try
        {
            util_object.Call(method);
        }
        catch (Exception)
        {
        }
    }
    public string getUserInfo()        /* 初始化玩家身份 */
    {
        return UtilMethod<string>("353|4973|0|0|0|0|0", "getUserInfo");
    }
    public bool isWeChatPay()
    {
        return UtilMethod<int>(0, "WeChat") == 1;
    }
    public string getBundleVersion()
    {
        return UtilMethod<string>("1.0", "getAppVersion");
    }
    public string getInstallChannel()
    {
        return UtilMethod<string>("2200000024", "getInstallChannel");
    }
    public string getProvinceID()
    {
        // The slash is appended even to the fallback, giving "0/" when the native call fails.
        return UtilMethod<string>("0", "getProvinceID") + "/";
    }
    public string getChannelId()
    {
        return UtilMethod<string>("4973", "getChannelId");
    }
    public string GetPackStyle()
    {
        return UtilMethod<string>("1", "getPopupEntityData", 11);
    }
    public int GetBtnFont()
    {
        // int.Parse sits outside the try, so a non-numeric string from the native side throws to
        // the caller; the fallback string always parses.
        return int.Parse(UtilMethod<string>("1", "getPopupEntityData", 12));
    }
    public int getRolePackCode()
    {
        return int.Parse(UtilMethod<string>("2", "getPopupEntityData", 13));
    }
    public int getShowRoleProbability()
    {
        return int.Parse(UtilMethod<string>("100", "getPopupEntityData", 14));
    }
    public string getPayType(int index)
    {
        // The dash-separated list is read only when the WeChat flag is 1. With "a-b-c" and index 1
        // the result is "b", and index 3 keeps "default".
        string result = "default";
        if (isWeChatPay())
        {
            string payType = UtilMethod<string>("default", "getPopupEntityData", 9);
            string[] payArray = payType.Split('-');
            if (index < payArray.Length)
            {
                result = payArray[index];
            }
        }
        return result;
    }
    public bool getEncrypt()
    {
        // True when the native value is "0", which is also the fallback, so a failed call yields
        // true.
        return UtilMethod<string>("0", "getPopupEntityData", 8) == "0";
    }
    public int[] getRevivePayList()
    {
        string data = UtilMethod<string>("109-110-111", "getPopupEntityData", 7);
        // An empty native reply is replaced by a two-entry list, so "110-111" becomes {110, 111}.
        // Non-numeric segments make int.Parse throw.
        if (data == string.Empty) //获取失败
        {
            data = "110-111";
        }
        string[] dataArr = data.Split('-');
        int[] ret = new int[dataArr.Length];
        for (int i = 0; i < dataArr.Length; i++)
        {
            ret[i] = int.Parse(dataArr[i]);
        }
        return ret;
    }
    public string getUserId()
    {
        return string.Empty;
    }
    public void toast(string showinf)
    {
    }
    /// <summary>   是否为新手界面 </summary>
    public bool IsGetButton()
    {
        // The fallback of 1 makes a failed call report true; IsSelectClose, IsLottery and
        // IsQQActivity behave the same way.
        return UtilMethod<int>(1, "getButtonType") == 1;
    }
    /// <summary>   选关界面是否有关闭按钮 </summary>
    public bool IsSelectClose()
    {
        return UtilMethod<int>(1, "getExitType") == 1;
    }
    public string getBundleIdentifier()
    {
        return UtilMethod<string>("Editor", "getPackname");
    }
    /// <summary>   是否有转盘 </summary>
    public bool IsLottery()
    {
        return UtilMethod<int>(1, "IsLottery") == 1;
    }
    /// <summary>  是否有QQ活动界面 </summary>
    public bool IsQQActivity()
    {
        return UtilMethod<int>(1, "IsQQActivity") == 1;
    }
    /// <summary>   是否有  限时优惠   </summary>
    public bool SalePriceObvious()
    {
        // Inverted test: true only when the native value is 0, so the fallback of 1 yields false.
        return UtilMethod<int>(1, "SalePriceObvious") == 0;
    }
    /// <summary>   四个界面的按钮顺序  </summary>
    public bool CustomOrder()
    {
        return UtilMethod<int>(0, "CustomOrder") == 1;
    }
    /// <summary>
    /// 获得界面相应按钮上要显示的文字
    /// </summary>
    /// <param name="id">界面按钮对应的数据编号</param>
    /// <returns></returns>
    public string getGiftNode(int id)
    {
        return UtilMethod<string>(string.Empty, "getPopupEntityData", id);
    }

    /// <summary>
    /// 是否按渠道号请求退出
    /// </summary>
    /// <returns></returns>
    public bool exitGameUseChannel()
    {
        bool result = false;
        try
        {
            result = (UtilMethod<int>(0, "exitGameUseChannel") == 1);
        }
        catch (Exception)
        {
            result = false;
        }

        return result;
    }
    public bool getIsTel()
    {
        bool result = false;
        try
        {
            result = UtilMethod<int>(0, "isTel") == 1;
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }
    public void moreGame()
    {
        UtilMethod<int>(0, "moreGame");
    }

    public void sendAD(int adId)
    {
        // The requested id is stored before the native call, so it is recorded even when the call
        // fails.
        curSendADIdx = adId;
        UtilMethod<int>(0,"sendAD",adId);
    }
    public void ShowAD(int adID)
    {
        Debug.LogError("sendAD idx = " + adID);
        UtilMethod<int>(0, "ShowAD",adID);
    }
    public int getBuyCodeRecode()
    {
        string result = UtilMethod<string>("0", "getBuyCodeRecode", 0);
        return int.Parse(result);
    }
}
