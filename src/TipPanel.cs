/*
 * Shows a skin sprite on a tip and copies it from each payload its NewUITip announces while
 * enabled; a click hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipPanel : MonoBehaviour {
    [Header ("购买/获得皮肤图片")]
    public Image skinSprite;
    NewUITip tip;


    /// <summary>
    /// Fetched in Awake because OnEnable uses it right after.
    /// </summary>
    private void Awake () {
        tip = GetComponent<NewUITip> ();
    }
    void UpDataInfo (Params.Params param) {
        // A null payload leaves the current sprite in place.
        if (param != null) {
            Debug.LogError ("GetSprite  " + param.GetSprite ().name);
            skinSprite.sprite = param.GetSprite ();
        }
    }
    // Use this for initialization
    void Start () {

    }

    private void OnEnable () {
        tip.onParamChange += cb_updateParam;
    }
    private void OnDisable () {
        tip.onParamChange -= cb_updateParam;
    }
    // Update is called once per frame
    void Update () {

    }
    void cb_updateParam (Params.Params p) {
        UpDataInfo (p);
    }
    public void HandleOnClick () {
        gameObject.SetActive (false);
    }
}
