/*
 * Indexes car model prefabs by name. Deserialize builds the dictionary from the list, skipping
 * empty slots and letting later duplicates win. GetCarMode returns a fresh instance.
 */
using System.Collections.Generic;
using UnityEngine;
public class CarModeListConfig : ScriptableObject
{
    [Header("图片资源")]
    public List<GameObject> carModeList;
    public Dictionary<string, GameObject> _dicCarMode;

    public void Deserialize()
    {
        _dicCarMode = new Dictionary<string, GameObject>();
        if (carModeList != null)
        {
            foreach (var v in carModeList)
            {
                if (v)
                {
                    _dicCarMode[v.name] = v;
                }
            }
        }
    }

    public GameObject GetCarMode(string name)
    {
        GameObject go = null;
        // Deserialize must run first, because _dicCarMode is only created there. An unknown name
        // logs an error and returns null.
        _dicCarMode.TryGetValue(name, out go);

        if (!go)
        {
            Debugger.LogError("Cannot find image with name " + name);
            return null;
        }

        return Instantiate(go);
    }
}
