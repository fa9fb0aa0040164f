using UnityEngine;
using UnityEngine.UI;
public class ShowScoreUI : MonoBehaviour {
    public Text scoreNum;
    
    // Use this for initialization
    void Start () {
        
    }

    // Update is called once per frame
    void Update () {
        
    }
    public void ShowScore (int num) {
        // Always prefixed with "+", so 0 shows as "+0".
        scoreNum.text = "+" + num.ToString();
        
    }
}
