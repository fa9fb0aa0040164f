// The game's assets, made once and kept across scene loads as Unity keeps its assets: the config
// tables read from src/Data through their own resetData, and blank placeholders for the art
// (sprites, materials, car models, platforms, bridges), named as the tables name them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Holds every shared asset in static fields, so a value made once stays the same object for every
/// scene that reads it. Make fills all of these fields in one pass.
/// </summary>
public static class Assets
{
    public static SkinConfig skinConfig;
    public static StageConfig stageConfig;
    public static NodeConfig nodeConfig;
    public static NodeTypeConfig nodeTypeConfig;
    public static SkinImageConfig skinImageConfig;
    public static CarModeListConfig carModeListConfig;
    public static NodeListConfig nodeListConfig;
    public static roadListConfig roadListConfig;
    public static List<EnvSet> envSets = new List<EnvSet>();
    public static Material nodeTop, nodeDown;
    public static Sprite soundOn, soundOff;
    public static GameObject skinItem, scorePopup, perfectPopup, coinPopup;

    /// <summary>
    /// Returns a fresh object of type T with only its name set. The placeholders carry the same
    /// names the tables use, so a name read from a row can be matched to its asset.
    /// </summary>
    public static T Named<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }

    /// <summary>
    /// Reads Data/&lt;name&gt;.txt under the application's base directory. It skips the first line
    /// as a header, drops empty lines and splits each remaining line on tabs, so "a\tb" becomes
    /// ["a", "b"]. A missing file makes File.ReadAllLines throw.
    /// </summary>
    static List<List<string>> Table(string name)
    {
        string path = Path.Combine(AppContext.BaseDirectory, "Data", name + ".txt");
        return File.ReadAllLines(path).Skip(1).Where(l => l.Length > 0).Select(l => l.Split('\t').ToList()).ToList();
    }

    /// <summary>
    /// Creates the config as a ScriptableObject and then hands it the rows through its own
    /// resetData, so each config type decides how its columns are read.
    /// </summary>
    static T Config<T>(List<List<string>> rows) where T : AbstractConfig
    {
        T config = ScriptableObject.CreateInstance<T>();
        config.resetData(rows);
        return config;
    }

    /// <summary>
    /// Makes the assets the first time; called by the scene builders, while the engine loads.
    /// </summary>
    public static void Make()
    {
        // skinConfig is the first field Make assigns, so a non-null value means Make has already
        // run. Both scene builders call Make, and only the first call builds anything.
        if (skinConfig != null)
        {
            return;
        }
        // The skin and node-type rows are kept in locals because each table feeds two assets: its
        // config and a list built from its columns.
        List<List<string>> skins = Table("Skin");
        List<List<string>> nodeTypes = Table("NodeType");
        skinConfig = Config<SkinConfig>(skins);
        stageConfig = Config<StageConfig>(Table("Stage"));
        nodeConfig = Config<NodeConfig>(Table("Node"));
        nodeTypeConfig = Config<NodeTypeConfig>(nodeTypes);
        skinImageConfig = ScriptableObject.CreateInstance<SkinImageConfig>();
        // Makes one sprite per skin row, in table order and named from column 1, so index i of
        // listSkinImage lines up with row i of the skin table.
        skinImageConfig.listSkinImage = skins.Select(row => Named<Sprite>(row[1])).ToList();
        carModeListConfig = ScriptableObject.CreateInstance<CarModeListConfig>();
        // Makes one car prefab per distinct name in column 4, keeping the order of first
        // appearance. Models a, b, a give two prefabs [a, b], and skins that share a model share
        // one prefab.
        carModeListConfig.carModeList = skins.Select(row => row[4]).Distinct().Select(Car).ToList();
        soundOn = Named<Sprite>("soundOn");
        soundOff = Named<Sprite>("soundOff");
        nodeTop = Named<Material>("nodeTop");
        nodeDown = Named<Material>("nodeDown");
        // Makes three environment sets, numbered 1 to 3. The red channel of the albedo colour is
        // 0.2 * i, so the sets get 0.2, 0.4 and 0.6.
        for (int i = 1; i <= 3; i++)
        {
            envSets.Add(new EnvSet
            {
                skyMaterial = Named<Material>("sky" + i),
                nodeDownInfo = new NodeDownInfo { albedoColor = new Color(0.2f * i, 0.3f, 0.4f), metallicT = Named<Texture>("metal" + i) },
                texture = Named<Texture>("top" + i),
                perfectInfo = new PerfectInfo { nodeModeTop = Named<Material>("perfectTop" + i), nodeModeDown = Named<Material>("perfectDown" + i) },
            });
        }
        nodeListConfig = ScriptableObject.CreateInstance<NodeListConfig>();
        // Makes one platform prefab per node-type row, named from column 2. This must run after
        // nodeTop and nodeDown are assigned, because Node copies those materials into each
        // renderer.
        nodeListConfig.listNode = nodeTypes.Select(row => Node(row[2])).ToList();
        roadListConfig = ScriptableObject.CreateInstance<roadListConfig>();
        // The list order is LeftToRight, then RightToLeft.
        roadListConfig.listRoadPrefab = new List<GameObject> { Bridge(BridgeType.LeftToRight), Bridge(BridgeType.RightToLeft) };
        scorePopup = Popup("score");
        perfectPopup = Popup("perfect");
        coinPopup = Popup("coin");
        skinItem = SkinItemPrefab();
        // Builds a main window with no parent and discards its start button, then stores it under
        // the resource path "prefab/UI/MainWindow". This must come after soundOn and soundOff are
        // assigned, because MainWindowUi reads them.
        GameObject mainWindow = Scenes.MainWindowUi(null, out GameObject start);
        Prefab(mainWindow);
        Resources.Add("prefab/UI/MainWindow", mainWindow);
    }

    static GameObject Prefab(GameObject go)
    {
        // Returns the same object it was given, so a call can wrap a constructor inline.
        Engine.MakePrefab(go);
        return go;
    }

    /// <summary>
    /// Each car gets a CarMode component holding its Animation and a child named "shadow". Host
    /// reports a car as crashed when that shadow is inactive.
    /// </summary>
    static GameObject Car(string model)
    {
        GameObject car = Prefab(new GameObject(model));
        CarMode mode = car.AddComponent<CarMode>();
        mode.car = car.AddComponent<Animation>();
        mode.shadow = Scenes.Child("shadow", car.transform);
        return car;
    }

    /// <summary>
    /// The renderer's materials are ordered top, then down. Every call makes its own coin prefab,
    /// which all four spawners of that platform share.
    /// </summary>
    static GameObject Node(string name)
    {
        GameObject node = Prefab(new GameObject(name));
        node.AddComponent<MeshRenderer>().sharedMaterials = new[] { nodeTop, nodeDown };
        CoinGround ground = node.AddComponent<CoinGround>();
        ground.coinSpawners = new List<Spawner>();
        GameObject coin = Prefab(new GameObject("coin"));
        for (int i = 0; i < 4; i++)
        {
            Spawner spawner = Scenes.Child("spawner" + i, node.transform).AddComponent<Spawner>();
            // The spawners sit on a diagonal: i = 0 gives (-1.5, 0.5, -1.5) and i = 3 gives (1.5,
            // 0.5, 1.5), one unit apart on each axis.
            spawner.transform.localPosition = new Vector3(i - 1.5f, 0.5f, i - 1.5f);
            spawner.prefab = coin;
            ground.coinSpawners.Add(spawner);
        }
        return node;
    }

    /// <summary>
    /// The mesh is one unit long; the bridge grows with acceleration a and falls flat in half a
    /// second.
    /// </summary>
    static GameObject Bridge(BridgeType type)
    {
        GameObject go = Prefab(new GameObject(type.ToString()));
        Bridge bridge = go.AddComponent<Bridge>();
        bridge.bridgeType = type;
        bridge.a = 4;
        // Falling flat is a 90-degree turn, so at 180 degrees per second it takes the half second
        // the summary names.
        bridge.rotateSpeed = 180;
        bridge.startGo = Scenes.Child("start", go.transform);
        bridge.endGo = Scenes.Child("end", go.transform);
        bridge.bridge = Scenes.Child("bridge", go.transform);
        // Stands the bridge up by -90 degrees, about the x axis for LeftToRight and about the z
        // axis for RightToLeft.
        bridge.bridge.transform.localEulerAngles = type == BridgeType.LeftToRight ? new Vector3(-90, 0, 0) : new Vector3(0, 0, -90);
        bridge.bridgeMode = Scenes.Child("mode", bridge.bridge.transform);
        // The mesh has no vertices, only bounds of 1 by 0.2 by 1, which gives the one-unit length.
        bridge.bridgeMode.AddComponent<MeshFilter>().mesh = new Mesh { name = "unit", bounds = new Bounds(Vector3.zero, new Vector3(1, 0.2f, 1)) };
        bridge.bridgeMesh = bridge.bridgeMode.AddComponent<MeshRenderer>();
        bridge.bridgeMesh.sharedMaterials = new[] { Named<Material>("bridge") };
        bridge.tapeTool = Scenes.Child("tape", bridge.bridge.transform);
        // The tape starts with x scale 0. Host reports a ruler only once that scale is above 0.
        bridge.tapeTool.transform.localScale = new Vector3(0, 1, 1);
        bridge.tapeToolMesh2 = bridge.tapeTool.AddComponent<MeshRenderer>();
        bridge.tapeToolMesh2.sharedMaterials = new[] { Named<Material>("tape") };
        return go;
    }

    static GameObject Popup(string name)
    {
        // Each popup shows its number through a Text and is given a maximum life of 1 through
        // Autodestruct.
        GameObject go = Prefab(Scenes.Ui(name, null));
        go.AddComponent<ShowScoreUI>().scoreNum = go.AddComponent<UnityEngine.UI.Text>();
        go.AddComponent<Autodestruct>().MaximumPeriod = 1;
        return go;
    }

    static GameObject SkinItemPrefab()
    {
        GameObject go = Prefab(Scenes.Ui("item", null));
        SkinItem item = go.AddComponent<SkinItem>();
        item.skinIcon = Scenes.Img("icon", go.transform);
        item.selectImage = Scenes.Img("selected", go.transform).gameObject;
        item.priceGo = Scenes.Ui("priceTag", go.transform);
        item.coinType = Scenes.Img("coin", item.priceGo.transform).gameObject;
        item.price = Scenes.Label("price", item.priceGo.transform);
        item.passLevelType = Scenes.Ui("levelTag", go.transform);
        // The level tag starts hidden, and its label is created inside it.
        item.passLevelType.SetActive(false);
        item.passLevel = Scenes.Label("level", item.passLevelType.transform);
        // Host names these buttons with the item's index appended, so the two buttons on item 3
        // are "skin3" and "video3".
        Scenes.Button("skin", go.transform, item, s => s.ClickSelect());
        Scenes.Button("video", go.transform, item, s => s.SkinVideoCallBack());
        return go;
    }
}
