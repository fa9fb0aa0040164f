/*
 * Maps node prefabs by name and instantiates a copy on request, building the dictionary on the
 * first lookup.
 */
using System.Collections.Generic;
using UnityEngine;
public class NodeListConfig : ScriptableObject
{
    public List<GameObject> listNode;
    public Dictionary<string, GameObject> dicNamePrefab;

    public void Deserialize()
    {
        dicNamePrefab = new Dictionary<string, GameObject>();
        if (listNode != null)
        {
            foreach (var v in listNode)
            {
                dicNamePrefab[v.name] = v;
            }
        }
    }

    public GameObject GetNodePrefab(string name)
    {
        if (dicNamePrefab == null)
        {
            Deserialize();
        }
        GameObject roadPrefab = null;
        dicNamePrefab.TryGetValue(name, out roadPrefab);
        // An unknown name logs an error and returns null; otherwise each call returns a new
        // instance.
        if (!roadPrefab)
        {
            Debugger.LogError("Cannot find Road Prefab with name " + name);
            return null;
        }
        return GameObject.Instantiate(roadPrefab);
    }
}
