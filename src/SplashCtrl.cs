/*
 * Waits three seconds after start, then loads the scene named "game", which must be in the build
 * settings.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashCtrl : MonoBehaviour
{
	
	void Start ()
    {
        StartCoroutine(SwitchScene());		
	}
	
    IEnumerator SwitchScene()
    {
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("game");
    }
}
