/*
 * Spawns floating labels for score, perfect score and coins as children of this transform. Each
 * copy shows "+num" through ShowScoreUI and is placed 220 units above the anchored position it was
 * given. RomoveAll clears every label still present.
 */
using UnityEngine;

public class ShowCombosMgr : MonoBehaviour {
    public static ShowCombosMgr Instance;
    public GameObject scoreUIPrefab;
    public GameObject perfectScoreUIPrefab;
    public GameObject coinUIPrefab;

    void Awake () {
        Instance = this;
    }

    void Start () {


    }
    void Update () {

    }
    public void ShowNormal (int num, Vector2 pos, CarState state) {
        GameObject temScoreUI = null;
        // A perfect state uses the perfect prefab, and every other state uses the normal one.
        if (state == CarState.perfect) {
            temScoreUI = GameObject.Instantiate (perfectScoreUIPrefab);
        } else {
            temScoreUI = GameObject.Instantiate (scoreUIPrefab);
        }
        // SetParent keeps world position by default, so the scale is reset to one afterwards to
        // undo any scaling from the parent.
        temScoreUI.transform.SetParent (transform);
        temScoreUI.SetActive (true);
        temScoreUI.transform.localScale = Vector3.one;
        temScoreUI.GetComponent<ShowScoreUI> ().ShowScore (num);
        RectTransform temRT = temScoreUI.GetComponent<RectTransform> ();
        // pos is a Vector2 struct, so the caller's value is unchanged; for example (100, 50) is
        // placed at (100, 270).
        pos.y += 220;
        temRT.anchoredPosition = pos;
    }
    public void ShowPerfect (int num, Vector2 pos) {
        GameObject temScoreUI = GameObject.Instantiate (perfectScoreUIPrefab);
        temScoreUI.transform.SetParent (transform);
        temScoreUI.SetActive (true);
        temScoreUI.transform.localScale = Vector3.one;
        temScoreUI.GetComponent<ShowScoreUI> ().ShowScore (num);
        RectTransform temRT = temScoreUI.GetComponent<RectTransform> ();
        pos.y += 220;
        temRT.anchoredPosition = pos;
    }
    public void ShowCoinUI (int num, Vector2 pos) {
        GameObject temScoreUI = GameObject.Instantiate (coinUIPrefab);

        temScoreUI.transform.SetParent (transform);
        temScoreUI.SetActive (true);
        temScoreUI.transform.localScale = Vector3.one;
        temScoreUI.GetComponent<ShowScoreUI> ().ShowScore (num);

        RectTransform temRT = temScoreUI.GetComponent<RectTransform> ();
        pos.y += 220;
        temRT.anchoredPosition = pos;
    }
    /// <summary>
    /// Destroy takes effect at the end of the frame, so the loop still visits every child.
    /// </summary>
    public void RomoveAll () {
        foreach (Transform item in transform) {
            Destroy (item.gameObject);
        }
    }
}
