/*
 * Boots the game scene. Awake publishes Instance and grabs UIGoldToReceiveMag. Start waits for
 * LoadingData, then enables that component, requests two ads and activates sceneStart. LoadingData
 * records whether this is the first launch in PlayerPrefs. It then restores the level and score
 * and initialises gold, skin images, car models, skin status and sound, one frame apart. The file
 * also holds layer number constants and the Params family: typed value holders whose getters throw
 * unless the subclass overrides the matching one, built through Factory overloads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Launch : MonoBehaviour
{
    public GameObject sceneStart;

    [Header("是否开启测试路段")]
    public bool isOpen;
    [Header("测试路段index")]
    public int index;

    public static Launch Instance;
    public SkinConfig _skinConfig;
    public SkinImageConfig _skinImageConfig;
    public CarModeListConfig _carModeListConfig;
    public static bool isFirstEnterGame = true;
    UIGoldToReceiveMag goldtoreceivemag;
    readonly string Key_FirstEnterGame = "Key_FirstEnterGame";

    void Awake()
    {
        Instance = this;
        goldtoreceivemag = GetComponent<UIGoldToReceiveMag>();
    }

    private IEnumerator Start()
    {
        // Waiting here means the gold component, ads and start scene come up only after every
        // loading step has finished.
        yield return StartCoroutine(LoadingData());
        goldtoreceivemag.enabled = true;

        AdControl.Instance.ShowAd(AdLocation.mainWindowBanner);
        AdControl.Instance.ShowAd(AdLocation.mainWindow);
        sceneStart.gameObject.SetActive(true);
    }

    IEnumerator LoadingData()
    {
        // A missing key reads as 0, so only the very first launch stores 1 and sets the flag true;
        // later launches set it false.
        if (PlayerPrefs.GetInt(Key_FirstEnterGame, 0) == 0)
        {
            PlayerPrefs.SetInt(Key_FirstEnterGame, 1);
            isFirstEnterGame = true;
        }
        else
        {
            isFirstEnterGame = false;
        }
        // Each yield null spreads the loading steps over separate frames.
        yield return null;
        // When isOpen is set, the inspector index becomes the current level instead of the saved
        // one.
        SceneControl.Instance.LoadingData(index, isOpen);
        yield return null;
        GoldMgr.Instance.Init();
        // GetSkinIocn and GetCarMode read the dictionaries built by these calls, so the calls must
        // precede any lookup.
        _skinImageConfig.Deserialize();
        yield return null;
        _carModeListConfig.Deserialize();
        yield return null;
        SkinMgr.Instance.LoadSkinStatus();
        yield return null;
        SoundManager.Instance.InitData();
    }

}

public class Layer
{
    /// <summary>
    /// Raw layer indices; each must match the layer at that slot in the project settings.
    /// </summary>
    public static int BridgeEnd = 8;
    public static int Player = 9;
}

namespace Params
{
    public abstract class Params
    {
        protected Params() { }
        /// <summary>
        /// The base getters throw NotImplementedException, so reading a Params through a getter
        /// that doesn't match its stored type fails at runtime.
        /// </summary>
        public virtual int GetInt() { throw new System.NotImplementedException(); }
        public virtual bool GetBool() { throw new System.NotImplementedException(); }
        public virtual string GetString() { throw new System.NotImplementedException(); }
        public virtual Vector3 GetVector3() { throw new System.NotImplementedException(); }
        public virtual object Getobject() { throw new System.NotImplementedException(); }
        public virtual System.Action GetDel() { throw new System.NotImplementedException(); }
        public virtual Sprite GetSprite() { throw new System.NotImplementedException(); }

    }

    /// <summary>
    /// The overload is chosen by the argument's static type; for example, Create(skinimg) with a
    /// Sprite yields Param_Sprite, whose GetSprite returns it.
    /// </summary>
    public static class Factory
    {
        public static Param_int Create(int t) { return new Param_int(t); }
        public static Param_bool Create(bool t) { return new Param_bool(t); }
        public static Param_string Create(string t) { return new Param_string(t); }
        public static Param_Vector3 Create(Vector3 t) { return new Param_Vector3(t); }
        public static Param_object Create(object t) { return new Param_object(t); }
        public static Param_del Create(System.Action t) { return new Param_del(t); }
        public static Param_Sprite Create(Sprite t) { return new Param_Sprite(t); }
    }

    public class AbsParams<T> : Params
    {
        public T mVal = default(T);
        public AbsParams(T i) { mVal = i; }
    }

    public class Param_int : AbsParams<int>
    {
        public Param_int(int t) : base(t) { }
        public override int GetInt() { return mVal; }
    }

    public class Param_bool : AbsParams<bool>
    {
        public Param_bool(bool t) : base(t) { }
        public override bool GetBool() { return mVal; }
    }

    public class Param_string : AbsParams<string>
    {
        public Param_string(string t) : base(t) { }
        public override string GetString() { return mVal; }
    }

    public class Param_Vector3 : AbsParams<Vector3>
    {
        public Param_Vector3(Vector3 t) : base(t) { }
        public override Vector3 GetVector3() { return mVal; }
    }

    public class Param_object : AbsParams<object>
    {
        public Param_object(object t) : base(t) { }
        public override object Getobject() { return mVal; }
    }

    public class Param_del : AbsParams<System.Action>
    {
        public Param_del(System.Action t) : base(t) { }
        public override System.Action GetDel() { return mVal; }
    }

    public class Param_Sprite : AbsParams<Sprite>
    {
        public Param_Sprite(Sprite t) : base(t) { }
        public override Sprite GetSprite() { return mVal; }
    }
}
