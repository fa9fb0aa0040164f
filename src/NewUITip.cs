/*
 * Tip window that carries a Params payload, notifies onParamChange subscribers whenever SetParam
 * stores one, and loads tip prefabs from Resources under prefab/UI/.
 */
using UnityEngine;
using Params;

public class NewUITip : AbstractUIWindow {
    [SerializeField]
    public UITipId tip;
    public Params.Params mParam;
    static readonly string folder = "prefab/UI/";

    public event System.Action<Params.Params> onParamChange;
    public static GameObject GetPrefable (string path) {
        return Resources.Load<GameObject> (folder + path);
    }

    public void SetParam (Params.Params param) {
        mParam = param;
        if (onParamChange != null)
            onParamChange (mParam);
    }
}
