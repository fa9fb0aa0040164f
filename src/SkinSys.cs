/*
 * Holds the car model for the current skin. SetSkinComponent destroys the old model, gets the one
 * named by the skin's modeName, parents it at carModePos and hands it to Player. The configs are
 * read from Launch.Instance in Awake, so Launch must be set up before this wakes.
 */
using UnityEngine;

public class SkinSys : MonoBehaviour {

    public static SkinSys Instance;
    private CarModeListConfig _carModeListConfig;
    private SkinConfig _skinConfig;
    [Header ("汽车模型Pos")]
    public Transform carModePos;

    public GameObject carMode;
    void Awake () {
        Instance = this;
        _carModeListConfig = Launch.Instance._carModeListConfig;
        _skinConfig = Launch.Instance._skinConfig;
    }
    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {

    }
    public void SetSkinComponent (int index) {
        if (carMode != null) {
            Destroy (carMode);
        }
        carMode = _carModeListConfig.GetCarMode (_skinConfig.GetSkinInfo (index).modeName);
        carMode.transform.SetParent (carModePos);
        carMode.transform.localPosition = Vector3.zero;
        Player.Instance.ReSetSkinInit (carMode);
    }
}
