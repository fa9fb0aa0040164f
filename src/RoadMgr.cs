using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds the stage's platforms, stands a bridge at the edge of the car's platform and plays out
/// each release: the car crosses when the bridge reaches the next platform, else the bridge falls.
/// </summary>
public class RoadMgr : MonoBehaviour {
    public static RoadMgr Instance;

    [Header ("关卡配置")]
    public StageConfig stageConfig;
    [Header ("节点配置")]
    public NodeConfig nodeConfig;
    [Header ("节点类型配置")]
    public NodeTypeConfig nodeTypeConfig;
    [Header ("节点预设")]
    public NodeListConfig nodeListConfig;
    [Header ("桥梁预设")]
    public roadListConfig roadListConfig;
    [Header ("平台长度")]
    public float nodeLength = 4;
    [Header ("完美误差")]
    public float perfectRange = 0.5f;

    [HideInInspector]
    public bool isStretched;
    public event Action<float> BridgeDownEvent;
    public event Action EnterNextLevelEvent;

    StageInfo stage;
    List<NodeInfo> nodeInfos = new List<NodeInfo> ();
    List<GameObject> nodes = new List<GameObject> ();
    List<GameObject> bridges = new List<GameObject> ();
    int curNode;
    Bridge curBridge;

    void Awake () {
        Instance = this;
    }

    void Start () {
        CreateStage ();
    }

    /// <summary>
    /// The stage has length gaps, so length + 1 platforms; levels past the stage table start it
    /// over.
    /// </summary>
    void CreateStage () {
        nodes.ForEach (Destroy);
        bridges.ForEach (Destroy);
        nodes.Clear ();
        bridges.Clear ();
        nodeInfos.Clear ();
        stage = stageConfig.GetStageInfo ((SceneControl.Instance.CurLevel - 1) % stageConfig.GetStageNum () + 1);
        Vector3 pos = transform.position;
        for (int k = 0; k <= stage.length; k++) {
            NodeInfo info = nodeConfig.GetNodeInfo (stage.startNodeId + k % (stage.endNodeId - stage.startNodeId + 1));
            GameObject node = nodeListConfig.GetNodePrefab (nodeTypeConfig.GetTypeInfo (info.nodeType).prefabName);
            node.transform.position = pos;
            CoinGround coinGround = node.GetComponent<CoinGround> ();
            if (k > 0 && coinGround) {
                coinGround.InitCoinSpawner ();
            }
            nodes.Add (node);
            nodeInfos.Add (info);
            pos += GetDirection (info.dir) * (info.spacing + nodeLength);
        }
        curNode = 0;
        Player.Instance.transform.position = nodes[0].transform.position;
        CreateBridge ();
    }

    Vector3 GetDirection (Direction dir) {
        return dir == Direction.LeftToRight ? new Vector3 (0, 0, 1) : new Vector3 (-1, 0, 0);
    }

    void CreateBridge () {
        NodeInfo info = nodeInfos[curNode];
        GameObject go = roadListConfig.GetRoadPrefab (((BridgeType) info.dir).ToString ());
        go.transform.position = nodes[curNode].transform.position + GetDirection (info.dir) * (nodeLength / 2);
        curBridge = go.GetComponent<Bridge> ();
        bridges.Add (go);
    }

    /// <summary>
    /// Started by the released bridge on itself. With gap G and platform length P the bridge fits
    /// when G &lt;= length &lt;= G + P, and is perfect within perfectRange of G + P / 2.
    /// </summary>
    public IEnumerator StartAnimationQueue () {
        isStretched = true;
        Bridge bridge = curBridge;
        yield return StartCoroutine (bridge.bridgeAnimation ());
        float length = Vector3.Distance (bridge.startGo.transform.position, bridge.endGo.transform.position);
        float gap = nodeInfos[curNode].spacing;
        if (length < gap || length > gap + nodeLength) {
            SoundSys.Instance.PlaySound (SoundType.die);
            yield return StartCoroutine (bridge.Die (Player.Instance.Die));
            CameraFollow.Instance.VibrateCamera (3f, .2f, PlayingWindow.Instance.ShowRevivePanel);
            yield break;
        }
        bool perfect = Mathf.Abs (length - gap - nodeLength / 2) <= perfectRange;
        GameObject node = nodes[curNode + 1];
        yield return StartCoroutine (Player.Instance.MoveTo (node.transform.position));
        SoundSys.Instance.PlaySound (SoundType.brake);
        curNode++;
        int points = perfect ? 2 : 1;
        SceneControl.Instance.AddScore (points);
        ShowCombosMgr.Instance.ShowNormal (points, Vector2.zero, perfect ? CarState.perfect : CarState.safe);
        SoundSys.Instance.PlaySound (perfect ? SoundType.perfect : SoundType.safe);
        if (perfect) {
            PerfectInfo perfectInfo = EnvironmentSetting.Instance.GetCurPefectInfo ();
            node.GetComponent<MeshRenderer> ().materials = new Material[] { perfectInfo.nodeModeTop, perfectInfo.nodeModeDown };
        }
        EatCoins (node);
        if (BridgeDownEvent != null) {
            BridgeDownEvent ((float) curNode / stage.length);
        }
        if (curNode == stage.length) {
            SoundSys.Instance.PlaySound (SoundType.levelUp);
            SceneControl.Instance.AddCurLevel ();
            UIMgr.Instance.ShowDlg (UIDlgId.ResultDlg);
            yield break;
        }
        CreateBridge ();
        CameraFollow.Instance.ReSetPlayerPos ();
        CameraFollow.Instance.StartCoroutine (CameraFollow.Instance.moveCameraAnimation (nodeInfos[curNode].spacing));
    }

    void EatCoins (GameObject node) {
        CoinGround coinGround = node.GetComponent<CoinGround> ();
        if (!coinGround) {
            return;
        }
        foreach (Spawner spawner in coinGround.coinSpawners) {
            foreach (Transform coin in spawner.transform) {
                SceneControl.Instance.AddCoin (1);
                GoldMgr.Instance.AddGold (1);
                ShowCombosMgr.Instance.ShowCoinUI (1, Vector2.zero);
                SoundSys.Instance.PlaySound (SoundType.eatCoin);
                Destroy (coin.gameObject);
            }
        }
    }

    /// <summary>
    /// The fallen bridge goes and the car comes back on its platform with a new bridge.
    /// </summary>
    public void ReVive () {
        bridges.Remove (curBridge.gameObject);
        Destroy (curBridge.gameObject);
        Player.Instance.ReStart ();
        CreateBridge ();
    }

    /// <summary>
    /// Loads the game scene again: the road is built anew at the saved level, main window first.
    /// </summary>
    public void RestartGame () {
        SceneManager.LoadScene ("game");
    }

    public void EnterNextLevel () {
        CreateStage ();
        CameraFollow.Instance.ReSetPlayerPos ();
        EnvironmentSetting.Instance.SetEnvironment ();
        if (EnterNextLevelEvent != null) {
            EnterNextLevelEvent ();
        }
        SceneControl.Instance.isPlaying = true;
    }
}
