using System.Collections;
using UnityEngine;

/// <summary>
/// The car on the road. SkinSys's car model and the camera ride with this object.
/// </summary>
public class Player : MonoBehaviour {
    public static Player Instance;

    [Header ("移动速度")]
    public float moveSpeed = 8;

    CarMode carMode;

    void Awake () {
        Instance = this;
    }

    void Start () {
        // The saved skin's car stands on the road from the first frame.
        SkinSys.Instance.SetSkinComponent (SkinMgr.Instance.CurSkinIndex);
    }

    public void ReSetSkinInit (GameObject carMode) {
        this.carMode = carMode.GetComponent<CarMode> ();
    }

    /// <summary>
    /// Drives the car to the target at moveSpeed.
    /// </summary>
    public IEnumerator MoveTo (Vector3 target) {
        Vector3 startPos = transform.position;
        float movePeriod = (target - startPos).magnitude / moveSpeed;
        float moveTimer = 0.0f;
        while (moveTimer < movePeriod) {
            moveTimer = Mathf.Min (moveTimer + Time.deltaTime, movePeriod);
            transform.position = Vector3.Lerp (startPos, target, moveTimer / movePeriod);
            yield return null;
        }
    }

    public void Die () {
        carMode.Die ();
    }

    public void ReStart () {
        carMode.ReStart ();
    }
}
