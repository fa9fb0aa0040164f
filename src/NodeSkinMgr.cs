/*
 * Only publishes this component as the static Instance during Awake.
 */
using UnityEngine;

public class NodeSkinMgr : MonoBehaviour
{
    public static NodeSkinMgr Instance;
    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
    }

    void Update()
    {

    }
}
