/*
 * While this object is enabled, both touch-input objects are deactivated; disabling it turns both
 * back on.
 */
using UnityEngine;

public class ExitHideTouch : MonoBehaviour
{
    [Header("游戏中的触摸")]
    public GameObject Touch;
    [Header("开始游戏的触摸")]
    public GameObject OnstartGame;

    private void OnEnable()
    {
        Touch.SetActive(false);
        OnstartGame.SetActive(false);
    }

    private void OnDisable()
    {
        Touch.SetActive(true);
        OnstartGame.SetActive(true);
    }

}
