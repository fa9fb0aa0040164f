/*
 * Switches the car between its Die and Idle clips, hiding the shadow while dead and restoring it
 * on restart.
 */
using UnityEngine;

public class CarMode : MonoBehaviour {

    public Animation car;    
	public GameObject shadow;

    void Start()
    {

    }

    void Update()
    {

    }

    public void Die()
    {
        car.Play("Die");
        shadow.SetActive(false);
    }

    public void ReStart()
    {
        car.Play("Idle");
        shadow.SetActive(true);
    }
}
