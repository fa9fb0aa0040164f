/*
 * Indexes skin sprites by sprite name, skipping empty slots. Deserialize must run before
 * GetSkinIocn, because the dictionary is created only there.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinImageConfig : ScriptableObject
{
    [Header("图片资源")]
    public List<Sprite> listSkinImage;

    public Dictionary<string, Sprite> _dicSkin;

    public void Deserialize()
    {
        _dicSkin = new Dictionary<string, Sprite>();
        if (listSkinImage != null)
        {
            foreach (var v in listSkinImage)
            {
                if (v)
                {
                    _dicSkin[v.name] = v;
                }
            }
        }
    }

    public Sprite GetSkinIocn(string name)
    {
        Sprite skin = null;
        // Returns the stored sprite itself; an unknown name logs an error and returns null.
        _dicSkin.TryGetValue(name, out skin);

        if (!skin)
        {
            Debugger.LogError("Cannot find image with name " + name);
            return null;
        }

        return skin;
    }
}
