/*
 * Grows a bridge while the screen is held and hands control to RoadMgr on release. Start arms
 * stretching. While playing and touched, each Update accelerates the scale, resizes the mesh and
 * the optional ruler, moves the end marker to the tip and retiles the textures. Edge detection on
 * UITouchEvent.Istouch turns the release into EndStretchBrige, which stops the sound and starts
 * RoadMgr's animation queue. bridgeAnimation and Die are coroutines that swing the real model up
 * to level or down by 90 degrees.
 */
using UnityEngine;
using System.Collections;
using System;

public class Bridge : MonoBehaviour {

    public GameObject startGo;
    public GameObject endGo;
    public GameObject bridgeMode;
    public GameObject bridge;//桥梁真实模型
    public GameObject tapeTool;
    public BridgeType bridgeType;
    /// <summary>
    /// speed and scale only accumulate; no method here resets them.
    /// </summary>
    private float speed;
    public float a;
    private float scale;
    public MeshRenderer bridgeMesh;
    public MeshRenderer tapeToolMesh2;
    private Material material;
    private Material materia2;
    public bool isStretch;
    private float length;
    private float number;
    public float rotateSpeed = 1;

    /// <summary>
    /// 按键检测
    /// </summary>
    bool fire;

    /// <summary>
    /// 按键按下的标记
    /// </summary>
    bool fire_down;

    /// <summary>
    /// 按键抬起的标记
    /// </summary>
    bool fire_up;

    /// <summary>
    /// 按键的前一帧状态
    /// </summary>
    bool fire_prev;

    bool startStretch;
    /// <summary>
    /// Static, so RulerMgr sets ruler visibility for every Bridge at once.
    /// </summary>
    private static bool IsUseARuler=false;
    void Start()
    {
        StartStretchBrige();
    }

    void Update()
    {
        if (!SceneControl.Instance.isPlaying)
        {
            return;
        }

        if (UITouchEvent.Istouch)
        {
            if (isStretch)
            {
                // Runs once per stretch: the sound starts and RoadMgr.isStretched is cleared only
                // on the first stretching frame.
                if(!startStretch)
                {
                    startStretch = true;
                    SoundSys.Instance.PlaySound(SoundType.stretch, 1, 1);
                    RoadMgr.Instance.isStretched = false;
                }
                // Constant acceleration makes the length grow with the square of hold time. For
                // example, with a = 2, after one second speed is about 2 and scale about 1.
                speed += a * Time.deltaTime;
                scale += speed * Time.deltaTime;
                // The mesh bounds are in local space, so l is the unscaled model length along x.
                Vector3 v = bridgeMode.GetComponent<MeshFilter>().mesh.bounds.size;//获取模型xyz三轴的size
                float l = v.x;

                // speed and scale have already grown above and keep rising while held. The mesh,
                // end marker and length stay at their last values below 37.
                if (scale * l >= 37f)
                {
                    return;
                }

                if (IsUseARuler)
                {
                    tapeTool.transform.localScale = new Vector3(scale, 1, 1);
                }
                bridgeMode.transform.localScale = new Vector3(scale, 1, 0.82f);

                //将长度换算到一边，对另一端进行定位
                if (bridgeType == BridgeType.LeftToRight)
                {
                    // LeftToRight bridges extend along local z, the others along negative local x,
                    // so the end marker sits at the tip.
                    endGo.transform.localPosition=new Vector3(0,0,scale*l);
                }
                else
                {
                    endGo.transform.localPosition = new Vector3(-scale * l, 0, 0);
                }
                // Kept for EndStretchBrige when the touch is released.
                length = Mathf.Abs(scale * l);
                //使每次拉长，桥梁的Tiling也能够变化
                StretchTilingX(scale);
            }
        }

        // Flags reset every frame, so fire_down is true only on the press frame and fire_up only
        // on the release frame.
        fire_down = false;
        fire_up = false;

        fire = UITouchEvent.Istouch ;

        if (fire && !fire_prev)
        {
            fire_down = true;
        }

        if (!fire && fire_prev)
        {
            fire_up = true;
        }

        fire_prev = fire;

        if (fire_up)
        {
            if (isStretch)
			{
                // isStretch is cleared inside, so a later release does not end the stretch again.
                EndStretchBrige(length);
            }
        }
    }

    /// <summary>
    /// 开始拉伸桥梁
    /// </summary>
    public void StartStretchBrige()
    {
        // Unity's materials property returns per-renderer instances, so retiling changes only this
        // bridge.
        material = bridgeMesh.materials[0];
        materia2 = tapeToolMesh2.materials[0];
        isStretch = true;
    }

    /// <summary>
    /// 结束拉伸桥梁
    /// </summary>
    public void EndStretchBrige(float l)
    {
        SoundSys.Instance.StopStretch();
        isStretch = false;
        startStretch = false;

        // The coroutine runs on this component, so it stops if this object is disabled or
        // destroyed.
        StartCoroutine(RoadMgr.Instance.StartAnimationQueue());
    }
    /// <summary>
    /// 旋转到正常角度
    /// </summary>
    /// <returns></returns>
    public IEnumerator bridgeAnimation()
    {
        float StartAnger = -90f;
        float endAnger = 0.0f;
        // The duration is 90 divided by rotateSpeed seconds; for example, rotateSpeed 180 gives
        // 0.5 s. The current y angle is kept throughout.
        float movePeriod = (endAnger - StartAnger) / rotateSpeed;
        float moveTimer = 0.0f;
        while (moveTimer < movePeriod)
        {
            moveTimer += Time.deltaTime;
            // Clamping makes the last frame land exactly on endAnger.
            moveTimer = Mathf.Min(moveTimer, movePeriod);
            if (bridgeType == BridgeType.LeftToRight)
            {
                bridge.transform.localRotation = Quaternion.Euler(new Vector3(Mathf.Lerp(StartAnger, endAnger, moveTimer / movePeriod), bridge.transform.eulerAngles.y, 0));
            }
            else
            {
                bridge.transform.localRotation = Quaternion.Euler(new Vector3(0, bridge.transform.eulerAngles.y, Mathf.Lerp(StartAnger, endAnger, moveTimer / movePeriod)));
            }
            yield return null;
        }
    }
    private void StretchTilingX(float scaleX)
    {
        // Setting tiling x to the scale makes the texture repeat along the bridge instead of
        // stretching.
        material.SetTextureScale("_MainTex", new Vector2(scaleX, 1));
        materia2.SetTextureScale("_MainTex", new Vector2(scaleX, 1));
    }

    public IEnumerator Die(Action cb)
    {
        float StartAnger = 0f;
        float endAnger = 90;
        // 90 / 1000 = 0.09 s, so the fall finishes within a few frames.
        float movePeriod = (endAnger - StartAnger) / 1000;
        float moveTimer = 0.0f;
        while (moveTimer < movePeriod)
        {
            moveTimer += Time.deltaTime;
            moveTimer = Mathf.Min(moveTimer, movePeriod);
            if (bridgeType == BridgeType.LeftToRight)
            {
                bridge.transform.localRotation = Quaternion.Euler(new Vector3(Mathf.Lerp(StartAnger, endAnger, moveTimer/ movePeriod), bridge.transform.eulerAngles.y, 0));
            }
            else
            {
                bridge.transform.localRotation = Quaternion.Euler(new Vector3(0,bridge.transform.eulerAngles.y, Mathf.Lerp(StartAnger, endAnger, moveTimer / movePeriod)));
            }
            yield return null;
        }
        // The callback runs only after the rotation reaches 90 degrees.
        if(cb!=null)
        {
            cb();
        }
    }

    public static void RulerMgr(bool judge)
    {
        IsUseARuler = judge;
    }
}
