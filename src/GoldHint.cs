/*
 * Shows the static goldnum text whenever the hint is enabled, so goldnum must be set first;
 * SwitchScene restarts the game only when IsSwitchScene is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoldHint : MonoBehaviour
{
    public  Text glodText;
    public static string goldnum;
    public static bool IsSwitchScene;//是否切换场景
    void Start()
    {
    }

    void OnEnable()
    {
        Debug.Log("领取金币显示框");
        glodText.text = goldnum;
    }

    public void SwitchScene()
    {
        if (IsSwitchScene)
        {
            RoadMgr.Instance.RestartGame();//开始新的游戏
        }
    }

}
