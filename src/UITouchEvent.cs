using UnityEngine;
using UnityEngine.EventSystems;
public class UITouchEvent : MonoBehaviour, IPointerClickHandler, IPointerDownHandler, IPointerExitHandler, IPointerUpHandler {
    /// <summary>
    /// Static state is shared by every UITouchEvent instance.
    /// </summary>
    public static int num;
    private static bool istouch;
    public static bool Istouch {
        get {
            return istouch;
        }
    }

    // Use this for initialization
    void Start () {

    }
    // Update is called once per frame
    void Update () {

    }

    //鼠标按下
    public void OnPointerDown (PointerEventData eventData) {
        Debug.Log ("OnPointerDown");
        istouch = true;
    }
    //鼠标多次按下
    public void OnPointerClick (PointerEventData eventData) {
        Debug.Log ("OnPointerClick");
        // A full click resets the touch flag that pointer-down set.
        istouch = false;
    }

    //鼠标离开
    public void OnPointerExit (PointerEventData eventData) {
    }

    //鼠标抬起
    public void OnPointerUp (PointerEventData eventData) {
        // Releasing the pointer, over the touch area or not, ends the touch and turns the ruler off.
        istouch = false;
        Bridge.RulerMgr (false);
    }
}
