/*
 * Maps road prefabs by name. The dictionary is built lazily, skipping null entries, with later
 * duplicates overwriting earlier ones.
 */
using System.Collections.Generic;
using UnityEngine;

public class roadListConfig:ScriptableObject
{
    public List<GameObject> listRoadPrefab;
    public Dictionary<string,GameObject> dicNamePrefab;
    public void Deserialize()
    {
        dicNamePrefab=new Dictionary<string,GameObject>();
        if (listRoadPrefab != null)
        {
            foreach (var v in listRoadPrefab)
            {
                if(v != null)
                {
                    dicNamePrefab[v.name] = v;
                }
            }
        }
    }

    public GameObject GetRoadPrefab(string name)
    {
        if (dicNamePrefab == null)
        {
            Deserialize();
        }
        GameObject roadPrefab = null;
       dicNamePrefab.TryGetValue(name, out roadPrefab);
        if(!roadPrefab)
        {
            Debugger.LogError("Cannot find Road Prefab with name "+name);
            return null;
        }
        // An unknown name logs an error and returns null; otherwise each call returns a new
        // instance.
        return GameObject.Instantiate(roadPrefab);
    }

    public int ReturnRoadClipNum()
    {
        if (dicNamePrefab == null)
        {
            Deserialize();
        }

        // Counts distinct names, so null slots and duplicate names are not counted.
        return dicNamePrefab.Count;
    }
}
