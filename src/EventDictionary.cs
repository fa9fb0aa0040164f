/*
 * Maps keys of type ID to multicast parameterless callbacks, so handlers registered under one key
 * are combined, removed one by one and run together by Execute.
 */
using UnityEngine;
using System.Collections.Generic;

public class EventDictionary<ID> {
    private Dictionary<ID, System.Action> mBuffer;

    /// <summary>
    /// Instances come only from Create.
    /// </summary>
    private EventDictionary () {
        mBuffer = new Dictionary<ID, System.Action> ();
    }

    static public EventDictionary<ID> Create () {
        return new EventDictionary<ID> ();
    }

    public void RegistEvent (ID id, System.Action act) {
        if (mBuffer.ContainsKey (id)) {
            mBuffer[id] += act;
        }
        else {
            mBuffer.Add (id, act);
        }
    }

    public void RemoveEvent (ID id, System.Action act) {
        if (mBuffer.ContainsKey (id)) {
            mBuffer[id] -= act;
            // Removing the last handler leaves a null delegate, so the key is dropped and Execute
            // never invokes null.
            if (mBuffer[id] == null) {
                mBuffer.Remove (id);
            }
        }

    }

    public void Execute (ID id) {
        if (mBuffer.ContainsKey (id)) {
            mBuffer[id] ();
        }
    }

}
