/*
 * Fills this group with one SkinItem per skin from SkinMgr and highlights the current skin. Skin
 * indices start at 1 while positions in skinItems start at 0, so slot index - 1 holds skin index.
 * Items call SelectItem back through their skinGroup reference.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkinGroup : MonoBehaviour {
    [Header ("item预设")]
    public GameObject itemPrefab;

    public List<SkinItem> skinItems;
    bool isCreat;
    // Use this for initialization
    void Start () {
        // isCreat keeps items from being built twice if GenerateSkinItem already ran.
        if (isCreat) {
            return;
        }
        GenerateSkinItem ();

        SelectItem (SkinMgr.Instance.CurSkinIndex - 1);
    }
    /// <summary>
    /// On the first enable this runs before Start, while skinItems may still be empty, so Start
    /// selects again after building.
    /// </summary>
    private void OnEnable () {
        SelectItem (SkinMgr.Instance.CurSkinIndex - 1);
    }
    // Update is called once per frame
    void Update () {

    }
    /// <summary>
    /// An index of -1 or one past the end clears every highlight.
    /// </summary>
    public void SelectItem (int index) {
        for (int i = 0; i < skinItems.Count; i++) {
            if (index == i) {
                skinItems[i].selectImage.SetActive (true);
            } else {
                skinItems[i].selectImage.SetActive (false);
            }
        }
    }

    public void GenerateSkinItem () {
        int number = SkinMgr.Instance.GetSkinTotalNumber ();
        for (int i = 0; i < number; i++) {
            GameObject temGo = Instantiate (itemPrefab);
            temGo.SetActive (true);
            temGo.transform.SetParent (transform);
            temGo.transform.localScale = Vector3.one;
            SkinItem temItem = temGo.GetComponent<SkinItem> ();
            // Skin infos are numbered from 1, so slot i gets skin i + 1.
            SkinItemInfo temSkinItemInfo = SkinMgr.Instance.GetSkinItemInfo (i + 1);
            temItem.index = temSkinItemInfo.index;
            temItem.skinGroup = this;
            temItem.refresh ();
            skinItems.Add (temItem);
        }
        isCreat = true;
    }
}
