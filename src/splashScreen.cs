/*
 * Appends one entry of lettere to t's text every 0.2 seconds, then after a 1.5-second pause passes
 * privacypolicy or Menu to caricamento.Vai depending on whether that PlayerPrefs key exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class splashScreen : MonoBehaviour {

    public Text t;
    private string[] lettere = new string[] { "E", "N", "W", "T", " ", "G", "a", "m", "e", "s" };

    private float timer;
    private int i;

	void Start ()
    {
        // Keeps the screen from dimming or sleeping while the app runs.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= 0.2f)
        {
            timer -= 0.2f;
            if (i < lettere.Length)
            {

                t.text += lettere[i];
                i++;
            }
            else
            {
                StartCoroutine("SplashScreen");
            }
        }
    }

    IEnumerator SplashScreen()
    {
        yield return new WaitForSeconds(1.5f);
        if (!PlayerPrefs.HasKey("privacypolicy"))
            caricamento.Vai("privacypolicy");
        else
        {
            caricamento.Vai("Menu");
        }
    }
}
