/*
 * Pauses and resumes the game from one button and handles surrender. A pause mutes audio, freezes
 * time and keeps the earlier volume and time scale for the resume, so a fast-forward speed of 2
 * comes back afterwards. Surrender saves the match time read from timerGui and loads the game-over
 * scene through the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class pausaGioco : MonoBehaviour
{
    public GameObject iconaPausa;
    public Sprite normale;
    public Sprite premuto;
    /// <summary>
    /// Public so fastForward can see it and ignore presses while paused.
    /// </summary>
    public bool inPausa;
    private bool fatto;
    private float scalaTempo = 1;
    private float suonoPrima;

    public void mettiPausa()
    {
        if (!fatto)
        {
	    suonoPrima = AudioListener.volume;
	    AudioListener.volume = 0;
            iconaPausa.GetComponent<Image>().sprite = premuto;
            scalaTempo = Time.timeScale;
            Time.timeScale = 0;
            fatto = true;
            inPausa = true;
        }
        else
        {
	    AudioListener.volume = suonoPrima;
            iconaPausa.GetComponent<Image>().sprite = normale;
            Time.timeScale = scalaTempo;
            fatto = false;
            inPausa = false;
        }
    }

    public void arrenditi()
    {
        // gameOver reads these two keys to count the time and pay out coins.
        PlayerPrefs.SetInt("minuti", this.gameObject.GetComponent<timerGui>().minuti);
        PlayerPrefs.SetInt("secondi", this.gameObject.GetComponent<timerGui>().secondi);
        PlayerPrefs.Save();
        
        
        // Ends a pause first, so the game-over scene does not start frozen and muted.
        if (inPausa)
        {
            mettiPausa();
        }
        caricamento.Vai("gameOver");
        
                       
        
    }


}
