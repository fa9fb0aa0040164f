using UnityEngine;
using UnityEngine.UI;

public class LevelProgress : MonoBehaviour {
    [Header ("前一关")]
    public Text beforeLevel;

    [Header ("当前关")]
    public Text currentLevel;

    [Header ("进度条")]
    public Image sliderImage;

    public Image curImage;
    float totalLength;
    // Use this for initialization
    void Start () {
        Debug.Log ("Level start");
        // Refresh runs before the handlers are added, so the labels show the current level even if
        // no next-level event ever fires.
        Refresh ();
        // OnEnable may run before RoadMgr has set Instance, so Start adds the handlers too.
        OnEnable ();
    }
    private void OnEnable () {
        if (RoadMgr.Instance == null) return;
        // Removed first, so handlers added by both OnEnable and Start are not added twice.
        OnDisable ();
        RoadMgr.Instance.BridgeDownEvent += UpDateProgress;
        RoadMgr.Instance.EnterNextLevelEvent += Refresh;
    }
    private void OnDisable () {
        RoadMgr.Instance.BridgeDownEvent -= UpDateProgress;
        RoadMgr.Instance.EnterNextLevelEvent -= Refresh;
    }
    // Update is called once per frame
    void Update () {

    }
    void UpDateProgress (float percen) {
        Debug.Log ("percen::" + percen);
        sliderImage.fillAmount = percen;
    }

    /// <summary>
    /// Shows the current level on the left and the next one on the right, e.g. CurLevel 4 gives "4"
    /// and "5", and resets the bar to empty.
    /// </summary>
    void Refresh () {
        beforeLevel.text = SceneControl.Instance.CurLevel.ToString ();
        currentLevel.text = (SceneControl.Instance.CurLevel + 1).ToString ();
        sliderImage.fillAmount = 0;
    }
}
