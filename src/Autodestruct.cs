/*
 * Destroys its GameObject once MaximumPeriod seconds have passed since it was last enabled, and
 * enabling it again restarts the countdown from the full period.
 */
using UnityEngine;

public class Autodestruct : MonoBehaviour {

    [Header("最长存活时间")]
    public float MaximumPeriod=6;
    private float period;
    private bool start;

    // Use this for initialization
    void Start () {
    }
	
	// Update is called once per frame
	void Update () {
        if (start)
        {
           period -= Time.deltaTime;
            // With the default of 6, the object goes in the first frame after the summed deltaTime
            // passes 6 seconds.
            if (period<0)
            {
                GameObject.Destroy(gameObject);
                start = false;
            }
        }
	}
    private void OnEnable()
    {
        period = MaximumPeriod;
        start = true;
    }
}
