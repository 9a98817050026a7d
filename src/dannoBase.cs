/*
 * Holds a base's health, takes damage from attaccaBase through applicaDanno and shows the
 * remaining fraction on the matching bar. When health reaches zero, Update saves the elapsed
 * minutes and seconds (plus a victory flag for the zombie base) to PlayerPrefs, removes the banner
 * and starts a coroutine that slows time, plays the end sound and loads the gameOver scene. The
 * gameOver flag stops further damage and repeated end handling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class dannoBase : MonoBehaviour {

    public bool baseZombie;
    public int salute;
    private int maxSalute; //serve per calcolcare la percentuale della grafica

    public GameObject barraAlleati, barraZombie, timerGioco, scrittaGameOver, bloccoTasti;

    public AudioClip suonoGameOver;
    public GameObject banner, creditiVictory;

    private bool vibrato;
    private float timer;
    private bool gameOver;

    // Use this for initialization
    void Start () {
        // Captures the inspector's starting health so the bar stays relative to it; e.g. 200 hit
        // for 10 gives 190/200 = 0.95 fill.
        maxSalute = salute;
	}
	
    void Update()
    {
        if (!gameOver)
        {
            if (salute <= 0) //se muore finisce
            {
                if (baseZombie) //se è la base dello zombie muori e hai vinto
                {
                    PlayerPrefs.SetInt("vittoria", 1);
                    PlayerPrefs.SetInt("minuti", timerGioco.GetComponent<timerGui>().minuti);
                    PlayerPrefs.SetInt("secondi", timerGioco.GetComponent<timerGui>().secondi);
                    PlayerPrefs.Save();
                    banner.GetComponent<bannerAdmob>().cancellaBanner(); //cancella il banner
                    gameOver = true; //cosi non entra più 1000 volte dentro gameOver
                    StartCoroutine("haiVinto");
                }
                else
                {

                    PlayerPrefs.SetInt("minuti", timerGioco.GetComponent<timerGui>().minuti);
                    PlayerPrefs.SetInt("secondi", timerGioco.GetComponent<timerGui>().secondi);
                    PlayerPrefs.Save();
                    gameOver = true;
                    banner.GetComponent<bannerAdmob>().cancellaBanner();
                    StartCoroutine("haiPerso");
                }
            }
            // Only the allied base vibrates, so only it runs the 30-second cooldown timer.
            if (!baseZombie)
            {
                timer += Time.deltaTime; //avvia timer per vibrazione
                if (timer >= 30)
                {
                    timer = timer - 30; //ogni 30 secondi
                    if (vibrato == true)
                    {
                        vibrato = false; //in questo modo se il player non viene colpito di nuovo per 30 secondi allora può riprendere a far vibrare il telefono
                    }
                }
            }
        }
        
    }

    public void applicaDanno(int quanto) //dall' attaccaBase.cs
    {
        // After game over, damage is ignored and the bar keeps its final value.
        if (!gameOver)
        {
            salute = salute - quanto;
            // The float cast avoids integer division, which would give 0 for any partial health.
            float percentuale = (float)salute / maxSalute;
            if (baseZombie)
            {
                barraZombie.GetComponent<Image>().fillAmount = percentuale;
            }
            else
            {
                barraAlleati.GetComponent<Image>().fillAmount = percentuale;
                // Vibrates only on Android and only once until the next 30-second tick clears
                // vibrato.
                if (Application.platform == RuntimePlatform.Android) { 
			   if (vibrato == false)
			   {
				   Handheld.Vibrate(); //fai vibrare se sei su android
	               vibrato = true;
			   }
		       }

            }
        }
    }

    private IEnumerator haiPerso()
    {
        // Index 1 is the camera's second AudioSource; it is quietened and stopped so the end sound
        // plays alone on it.
        Camera.main.GetComponents<AudioSource>()[1].volume = 0.35f;
        Camera.main.GetComponents<AudioSource>()[1].Stop();
        Camera.main.GetComponents<AudioSource>()[1].PlayOneShot(suonoGameOver);
        scrittaGameOver.SetActive(true);
        bloccoTasti.SetActive(true);
        scrittaGameOver.GetComponent<Animation>().Play();
        // WaitForSeconds uses scaled time, so at half speed the 3-second wait lasts about 6 real
        // seconds.
        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(3f);
        SceneManager.LoadScene("gameOver");
    }

    private IEnumerator haiVinto()
    {
        Camera.main.GetComponents<AudioSource>()[1].volume = 0.35f;
        Camera.main.GetComponents<AudioSource>()[1].Stop();
        Camera.main.GetComponents<AudioSource>()[1].PlayOneShot(suonoGameOver);
        scrittaGameOver.SetActive(true);
        bloccoTasti.SetActive(true);
        scrittaGameOver.GetComponent<Animation>().Play();
        Time.timeScale = 0.5f;
        yield return new WaitForSeconds(4.5f);
        // lingua 0 selects Italian, any other value English; an unset key reads as 0.
        if(PlayerPrefs.GetInt("lingua") == 0)
        {
            creditiVictory.GetComponent<Text>().text = "Congratulazioni, hai vinto!\nUn gioco di: IXRARIA Games" +
                "\nMusiche di: Rino Castellani";
        }
        else
        {
            creditiVictory.GetComponent<Text>().text = "Congratulations, you won! \nA game by: IXRARIA Games \nMusic by: Rino Castellani";
        }
        creditiVictory.SetActive(true);
        // Also scaled by the 0.5 time scale, so the credits stay up about 8 real seconds.
        yield return new WaitForSeconds(4f);
        SceneManager.LoadScene("gameOver");
    }
}
