using System;
using UnityEngine;
/// <summary>
/// This is a plain singleton over a Java helper. Every bridge call catches exceptions and returns
/// its default, so without the Java class each getter yields its fallback value.
/// </summary>
public class AndroidUtil
{
    private static AndroidUtil sInstance = null;
    private AndroidJavaClass util_class = null;
    private AndroidJavaObject util_object = null;
public int curSendADIdx;
public bool isSendADLoad;
    public AndroidUtil()
    {
        // If the Java class cannot be loaded, both fields stay null, and every later call falls
        // into its catch and returns the default.
        try
        {
            this.util_class = new AndroidJavaClass("com.util.UtilAPI");
            this.util_object = this.util_class.CallStatic<AndroidJavaObject>("Instance", new object[0]);
        }
        catch (Exception)
        {
        }
    }
    public static AndroidUtil Instance
    {
        get
        {
            if (AndroidUtil.sInstance == null)
            {
                AndroidUtil.sInstance = new AndroidUtil();
            }
            return AndroidUtil.sInstance;
        }
    }
    /// <summary>
    /// The default is returned on any failure, including a null util_class.
    /// </summary>
    private T UtilStaticMethod<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            result = this.util_class.CallStatic<T>(method, args);
        }
        catch (Exception)
        {
            result = defaultValue;
        }
        return result;
    }
    private T UtilMethod<T>(T defaultValue, string method, params object[] args)
    {
        T result = defaultValue;
        try
        {
            result = this.util_object.Call<T>(method, args);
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
        int result = this.UtilMethod<int>(0, "ExitGame", new object[0]);
        return result;
    }
    public int OnFinish()
    {
        Debug.LogError("Finish");
        int result = this.UtilMethod<int>(0, "Finish", new object[0]);
        return result;
    }
    public bool IsQuickPay()
    {
        return this.UtilMethod<int>(0, "QuickPay", new object[0]) == 1;
    }
    public bool IsShowFreeJewel()
    {
        return this.UtilMethod<int>(0, "IsShowFreeJewel", new object[0]) == 1;
    }
    /// <summary>
    /// Failures here are ignored, and the caller gets no signal.
    /// </summary>
    public void UtilMethodVoid(string method, params object[] args)
    {
        try
        {
            this.util_object.Call(method, args);
        }
        catch (Exception)
        {
        }
    }
    public void UtiMethodVoidNoParam(string method)
    {
        try
        {
            this.util_object.Call(method, new object[0]);
        }
        catch (Exception)
        {
        }
    }
    public string getUserInfo()        /* 初始化玩家身份 */
    {
        return this.UtilMethod<string>("353|4973|0|0|0|0|0", "getUserInfo", new object[0]);
    }
    public bool isWeChatPay()
    {
        return this.UtilMethod<int>(0, "WeChat", new object[0]) == 1;
    }
    public string getBundleVersion()
    {
        return this.UtilMethod<string>("1.0", "getAppVersion", new object[0]);
    }
    public string getInstallChannel()
    {
        return this.UtilMethod<string>("2200000024", "getInstallChannel", new object[0]);
    }
    public string getProvinceID()
    {
        // The result always ends in '/', so on failure it is "0/".
        return this.UtilMethod<string>("0", "getProvinceID", new object[0]) + "/";
    }
    public string getChannelId()
    {
        return this.UtilMethod<string>("4973", "getChannelId", new object[0]);
    }
    public string GetPackStyle()
    {
        string result = this.UtilMethod<string>("1", "getPopupEntityData", new object[]
        {
            11
        });
        return result;
    }
    public int GetBtnFont()
    {
        // int.Parse throws if the Java side returns a non-numeric string. Only the fallback is
        // known to be numeric.
        return int.Parse(this.UtilMethod<string>("1", "getPopupEntityData", new object[]
        {
            12
        }));
    }
    public int getRolePackCode()
    {
        return int.Parse(this.UtilMethod<string>("2", "getPopupEntityData", new object[]
        {
            13
        }));
    }
    public int getShowRoleProbability()
    {
        int a = int.Parse(this.UtilMethod<string>("100", "getPopupEntityData", new object[]
        {
            14
        }));
        return a;
    }
    /// <summary>
    /// This returns "default" unless WeChat pay is on and index is inside the '-' separated list.
    /// For example, "a-b" with index 2 gives "default".
    /// </summary>
    public string getPayType(int index)
    {
        string result = "default";
        if (isWeChatPay())
        {
            string payType = this.UtilMethod<string>("default", "getPopupEntityData", new object[]
            {
                9
            });
            string[] payArray = payType.Split(new char[]
            {
                '-'
            });
            if (index < payArray.Length)
            {
                result = payArray[index];
            }
        }
        return result;
    }
    public bool getEncrypt()
    {
        // This is true when the value is "0", and that includes the failure default.
        return this.UtilMethod<string>("0", "getPopupEntityData", new object[]
        {
            8
        }) == "0";
    }
    public int[] getRevivePayList()
    {
        string data = this.UtilMethod<string>("109-110-111", "getPopupEntityData", new object[]
        {
            7
        });
        // An empty reply uses a two-entry list. A failed call uses the three-entry default
        // instead. Any non-numeric entry makes int.Parse throw.
        if (data == string.Empty) //获取失败
        {
            data = "110-111";
        }
        string[] dataArr = data.Split(new char[]
        {
            '-'
        });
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
        int result = this.UtilMethod<int>(1, "getButtonType", new object[0]);
        return result == 1;
    }
    /// <summary>   选关界面是否有关闭按钮 </summary>
    public bool IsSelectClose()
    {
        int result = this.UtilMethod<int>(1, "getExitType", new object[0]);
        return result == 1;
    }
    public string getBundleIdentifier()
    {
        string result = this.UtilMethod<string>("Editor", "getPackname", new object[0]);
        return result;
    }
    /// <summary>   是否有转盘 </summary>
    public bool IsLottery()
    {
        int val = this.UtilMethod<int>(1, "IsLottery", new object[0]);
        return val == 1;
    }
    /// <summary>  是否有QQ活动界面 </summary>
    public bool IsQQActivity()
    {
        int val = this.UtilMethod<int>(1, "IsQQActivity", new object[0]);
        return val == 1;
    }
    /// <summary>   是否有  限时优惠   </summary>
    public bool SalePriceObvious()
    {
        // The check is inverted, so it is true only when the Java side returns 0. The failure
        // default of 1 gives false.
        int val = this.UtilMethod<int>(1, "SalePriceObvious", new object[0]);
        return val == 0;
    }
    /// <summary>   四个界面的按钮顺序  </summary>
    public bool CustomOrder()
    {
        int state = this.UtilMethod<int>(0, "CustomOrder", new object[0]);
        return state == 1;
    }
    /// <summary>
    /// 获得界面相应按钮上要显示的文字
    /// </summary>
    /// <param name="id">界面按钮对应的数据编号</param>
    /// <returns></returns>
    public string getGiftNode(int id)
    {
        return this.UtilMethod<string>(string.Empty, "getPopupEntityData", new object[]
        {
            id
        });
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
            result = (this.UtilMethod<int>(0, "exitGameUseChannel", new object[0]) == 1);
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
            result = this.UtilMethod<int>(0, "isTel", new object[0]) == 1;
        }
        catch (Exception)
        {
            result = false;
        }
        return result;
    }
    public void moreGame()
    {
        this.UtilMethod<int>(0, "moreGame", new object[0]);
    }

    public void sendAD(int adId)
    {
        // The id is recorded before the bridge call, so it is kept even when the call fails.
        curSendADIdx = adId;
        this.UtilMethod<int>(0,"sendAD",adId);
    }
    public void ShowAD(int adID)
    {
        Debug.LogError("sendAD idx = " + adID);
        this.UtilMethod<int>(0, "ShowAD",adID);
    }
    public int getBuyCodeRecode()
    {
        string result = this.UtilMethod<string>("0", "getBuyCodeRecode", new object[] { 0 });
        // int.Parse throws if the reply is not numeric.
        return int.Parse(result);
    }
}
