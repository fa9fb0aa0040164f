/*
 * Loads a window prefab from Resources under prefab/UI/, instantiates it, and registers its
 * NewUIWindow component with UIWindowMount under the window ID set on that prefab.
 */
using UnityEngine;
using UnityEngine.UI;

public class NewUIWindow : AbstractUIWindow
{
    private static readonly string folder ="prefab/UI/";
    [SerializeField]
    public UIWindowID window;
    public static GameObject GetPrefable(string path){
    return Resources.Load<GameObject>(folder + path);
}
    public static NewUIWindow Create(string path)
    {
        
        GameObject slot = Instantiate(GetPrefable(path));
        // Deactivated before mounting, so the new copy is never visible on its own.
        slot.SetActive(false);
        NewUIWindow window = slot.GetComponent<NewUIWindow>();
        UIWindowMount.Mount(window.window, window);
        return window;
    }
}
