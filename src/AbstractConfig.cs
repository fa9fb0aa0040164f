/*
 * Base for ScriptableObject configs rebuilt from rows of string cells, where resetData wraps the
 * subclass reset between setting and clearing isCreate.
 */
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractConfig : ScriptableObject {
    private bool isCreate = true;

    public void resetData(List<List<string>> data){
        isCreate=true;
        reset(data);
        isCreate=false;
    }
    public abstract void reset(List<List<string>> data);
    public abstract void generalList();
    public abstract void initDict();
}
