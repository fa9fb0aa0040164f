/*
 * Applies a per-level visual theme. The inspector data classes describe each theme's skybox,
 * lower-node material settings, top-node texture and perfect materials, and SetEnvironment picks
 * one by the current level modulo the theme count. It writes the values into shared Material
 * assets, so every renderer using them changes together. Start applies the theme once, and the L
 * key reapplies it.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class NodeDownInfo
{
    public Color albedoColor;

    public Texture metallicT;
    [Range(0, 1)]
    public float matallicF;
    [Range(0, 1)]
    public float smoothness;

    public Color emissionColor;

    public Color heightFogColor;
}

[System.Serializable]
public class PerfectInfo
{
    public Material nodeModeTop;
    public Material nodeModeDown;
}

[System.Serializable]
public class EnvSet
{
    [Header("天空盒材质")]
    public Material skyMaterial;
    [Header("nodeDown信息")]
    public NodeDownInfo nodeDownInfo;
    [Header("nodeTop贴图")]
    public Texture texture;
    [Header("完美材质球")]
    public PerfectInfo perfectInfo;
}

public class EnvironmentSetting : MonoBehaviour
{
    public static EnvironmentSetting Instance = null;
    public List<EnvSet> listEnvSet;
    [Header("NodeDowm材质球")]
    public Material nodeDownMaterial;
    [Header("NodeTop材质球")]
    public Material nodeTopMaterial;
    [Header("天空盒")]
    public Skybox skyBox;
    [System.NonSerialized]
    public int currentEnvIndex = 0;
    void Start()
    {
        SetEnvironment();
    }

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.L))
        {
            SetEnvironment();
        }
    }

    public void SetEnvironment()
    {
        // The raw level is kept, not the wrapped index, and GetCurPefectInfo applies the same
        // modulo. Level 7 with three themes selects theme 1, and an empty list makes the modulo
        // throw.
        currentEnvIndex = SceneControl.Instance.CurLevel;
        Debug.LogError("currentEnvIndex "+currentEnvIndex);
        SetEnvironment(currentEnvIndex % listEnvSet.Count);
         
    }

    void SetEnvironment(int iEnvIndex)
    {
        skyBox.material = listEnvSet[iEnvIndex].skyMaterial;
        SetNodeDownInfo(listEnvSet[iEnvIndex].nodeDownInfo);
        nodeTopMaterial.mainTexture = listEnvSet[iEnvIndex].texture;
    }

    void SetNodeDownInfo(NodeDownInfo info)
    {
        nodeDownMaterial.color = info.albedoColor;
        // The first three property names are those of Unity's Standard shader.
        nodeDownMaterial.SetTexture("_MetallicGlossMap", info.metallicT);
        nodeDownMaterial.SetFloat("_Metallic", info.matallicF);
        nodeDownMaterial.SetFloat("_Glossiness", info.smoothness);
        nodeDownMaterial.SetColor("_HeightFogColor", info.heightFogColor);
        nodeDownMaterial.SetColor("_EmissionColor", info.emissionColor);
    }

    void SetNodeTopInfo()
    {
    }

    public PerfectInfo GetCurPefectInfo()
    {
        Debug.LogError("currentEnvIndex " + currentEnvIndex);
        // Until SetEnvironment runs, currentEnvIndex is 0 and the first theme's materials are
        // returned.
        return listEnvSet[currentEnvIndex%listEnvSet.Count].perfectInfo;
    }
}
