/*
 * Raises the camera after each road segment and shakes it on demand. moveCameraAnimation lifts it
 * by half the given length at MoveSpeed, and ReSetPlayerPos snaps it back to startTrans.
 * VibrateCamera sets a coefficient and a timer. Update then jitters the camera's viewport rect
 * each frame until the timer runs out, then restores the full rect. An optional callback fires 0.8
 * s after the shake starts, whatever its length.
 */
using UnityEngine;
using System;
using System.Collections;
public class CameraFollow : MonoBehaviour {
    /// <summary>
    /// 相机起始位置
    /// </summary>
    [Header("起始位置")]
    public Transform startTrans;


	public static CameraFollow Instance;

    /// <summary>
    /// 移动速度
    /// </summary>
    [Header("移动速度")]
    public float MoveSpeed=1.0f;

    public Camera camera;
    void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        Init();
    }

    /// <summary>
    /// 相机相关的数据初始化
    /// </summary>
    void Init()
    {
        _previousPos = this.transform.position;
        _curPos = _previousPos;
    }


    Vector3 _previousPos;
    Vector3 _curPos;

    public void ReSetPlayerPos()
    {
        // Uses local values, so startTrans must share this camera's parent space.
        this.transform.localPosition = startTrans.localPosition;
        this.transform.localRotation = startTrans.localRotation;
    }
    /// <summary>
    /// 移动相机,路越高移动的越远
    /// </summary>
    /// <param name="slength"></param>
    /// <returns></returns>
    public IEnumerator moveCameraAnimation(float slength)
    {
        Vector3 targetPos = this.transform.position;
        // For example, slength 4 raises the camera by 2, taking 2 / MoveSpeed seconds.
        targetPos.y += slength / 2;
        Vector3 startPos = this.transform.position;
        Vector3 endPos = targetPos;
        // With slength 0 the period is 0 and the loop is skipped.
        float movePeriod = (endPos - startPos).magnitude / MoveSpeed;
        float moveTimer = 0.0f;
        while (moveTimer < movePeriod)
        {
            moveTimer += Time.deltaTime;
            moveTimer = Mathf.Min(moveTimer, movePeriod);
            this.transform.position = Vector3.Lerp(startPos, endPos, moveTimer / movePeriod);
            yield return null;
        }
        _curPos = targetPos;
    }
    public float GetCameraAnglesY()
    {
        // For example, a local y of 30 gives 330, and 0 gives 360.
        return 360 - this.transform.localEulerAngles.y;
    }

    /// <summary>
    /// 相机震动基准数值
    /// </summary>
    [Header("相机震动基准数值")]
    public float BaseVibrateAmplitude = 0.01f;

    /// <summary>
    /// "计算得到的震动系数，对应震动时长计时"
    /// </summary>
    private float CurrentVibrateCoeff = 1.0f; 

    private float VibrationTimer;
    private bool IsVibrating;

    private void Update()
    {
        // A K key press triggers a test shake: coefficient 3 for 0.2 s.
        if (Input.GetKeyDown(KeyCode.K))
        {
            VibrateCamera(3f, .2f);
        }
        UpdateCameraVibration();
    }

    /// <summary>
    /// 更新相机震动
    /// </summary>
    private void UpdateCameraVibration()
    {
        if (IsVibrating)
        {
            // For example, 0.01 × 3 = 0.03, so each offset falls within ±0.015 viewport units.
            var amplitude = BaseVibrateAmplitude * CurrentVibrateCoeff;
            var randomX = (UnityEngine.Random.value - 0.5f) * amplitude;
            var randomY = (UnityEngine.Random.value - 0.5f) * amplitude;
            // Shifting the viewport rect moves the image without touching the transform, so
            // position-based logic is unaffected.
            camera.rect = new Rect(randomX, randomY, 1, 1); 
            VibrationTimer -= Time.deltaTime;
            if (VibrationTimer <= 0f)
            {
                EndCameraVibration();
            }
        }
    }
    //震动结束
    private void EndCameraVibration()
    {
        IsVibrating = false;
        VibrationTimer = 0;
        camera.rect = new Rect(0, 0, 1, 1);
    }

    Action EndCameraVibrationEvent;
    /// <summary>
    /// 相机震动
    /// </summary>
    public void VibrateCamera(float VibrateCoeff, float VibrateSeconds, Action cb = null)
    {
        // A repeated call restarts the timer with new values, and each call starts its own
        // callback coroutine.
        IsVibrating = true;
        CurrentVibrateCoeff = VibrateCoeff; 
        VibrationTimer = VibrateSeconds; 
        StartCoroutine(Coroutine(cb));
    }
    IEnumerator Coroutine(Action cb)
    {
        // The fixed 0.8 s delay is independent of VibrateSeconds.
        yield return new WaitForSeconds(0.8f);
        if(cb!=null)
        {
            cb();
        }
    }
}
