using UnityEngine;

/// <summary>
/// Base of the windows, dialogs and tips: showing one sets its object active.
/// </summary>
public abstract class AbstractUIWindow : MonoBehaviour {
    public GameObject getGameObject {
        get {
            return gameObject;
        }
    }

    public virtual void Show () {
        gameObject.SetActive (true);
    }

    public virtual void Hide () {
        gameObject.SetActive (false);
    }
}
