/*
 * Runs a three-second revive countdown each time the object is enabled. One coroutine drains the
 * image fill from 1 toward 0 and shows the revive button once, and the other steps the text from 3
 * down to 1 at one-second intervals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class CountDonw : MonoBehaviour
{
    public Image image;
    public float time = 3;
    private float totoleTime;
    public Text textTime;

    //倒计时达到多少显示复活按钮
    public float showReviveTime = 2;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnEnable()
    {
        // The inspector value is overwritten, so every run lasts three seconds.
        time = 3;
        totoleTime = time;
        StartCoroutine(CountDown());
        StartCoroutine(CountDownNum());
    }

    IEnumerator CountDown()
    {
        bool isTrigger = false;
        while (time > 0)
        {
            time -= Time.deltaTime;
            image.fillAmount = time/totoleTime;

            // Fires once per run: with the default showReviveTime, elapsed time reaches 2 seconds
            // when time drops to about 1.
            if (totoleTime - time >= showReviveTime && !isTrigger)
            {
                isTrigger = true;
                PlayingWindow.Instance.ShowReviveBtn();
            }
            yield return null;
        }
        image.fillAmount = 1;
    }

    IEnumerator CountDownNum()
    { 
        textTime.text = "3";
        yield return new WaitForSeconds(1);
        textTime.text = "2";
        yield return new WaitForSeconds(1);
        textTime.text = "1";
        yield return new WaitForSeconds(1);
    }
}
