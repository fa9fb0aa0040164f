using UnityEngine;

public class Spawner : MonoBehaviour
{
    [Header("生成的预设")]
    public GameObject prefab;

    /// <summary>
    /// Makes one object from the prefab, as a child at this spawner's place.
    /// </summary>
    public void Spawner_Object()
    {
        GameObject go = Instantiate(prefab);
        go.transform.SetParent(transform);
        go.transform.localPosition = Vector3.zero;
    }
}
