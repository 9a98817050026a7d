/*
 * Drives the main menu and the in-level menu through one component, with the sibling traduttore's
 * sulLivello flag choosing between the two. Awake resets the time scale and sets language and
 * audio from PlayerPrefs, saving defaults on first run. The public methods serve buttons: they
 * start a level or the store through the loading screen, quit, show or hide options, toggle sound,
 * switch language, and pause or resume the level. A reset method clears all saved progress but
 * keeps the language and sound choices.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class vaiAlGioco : MonoBehaviour
{
    private void Awake()
    {
        Time.timeScale = 1;
        
	opzioni.SetActive(false);
	
	if (gameObject.GetComponent<traduttore>().sulLivello)
	{
		menu.SetActive(false);
	}
	
        if (Application.systemLanguage == SystemLanguage.Italian)
        {
            // On first run only the default is saved and traduci is not called; a stored choice is
            // applied through traduci.
            if (!PlayerPrefs.HasKey("lingua"))
            {
                PlayerPrefs.SetInt("lingua", 0);
            }else
            {
                gameObject.GetComponent<traduttore>().traduci(PlayerPrefs.GetInt("lingua"));
            }
        }
        else
        {
            if (!PlayerPrefs.HasKey("lingua"))
            {
                PlayerPrefs.SetInt("lingua", 1);
            }else
            {
                gameObject.GetComponent<traduttore>().traduci(PlayerPrefs.GetInt("lingua"));
            }
        }
        
        if (PlayerPrefs.HasKey("musica"))
        {
            if (PlayerPrefs.GetInt("musica") == 1)
            {
                pulsanteAudio.GetComponent<Image>().sprite = verde;
                AudioListener.volume = 1;
            }
            else
            {
                pulsanteAudio.GetComponent<Image>().sprite = rosso;
                AudioListener.volume = 0;
            }
        }
        else
        {
            // With no saved choice, sound starts on and that choice is saved.
            pulsanteAudio.GetComponent<Image>().sprite = verde;
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("musica", 1);
        }
        
    }
    
    private bool opzionisu;
    public GameObject opzioni;
    public GameObject pulsanteAudio;
    public Sprite rosso;
    public Sprite verde;
    public GameObject menu;
    /// <summary>
    /// Time scale kept by mostraMenuLivello, so riprendi restores it, including fast forward.
    /// </summary>
    private float scalatempo = 1f;

    public void vaiScenaPrincipale()
    {
        caricamento.Vai("livello1");
    }

    public void chiudiTutto()
    {
        Application.Quit();
    }

    public void mostraOpzioni()
    {
        if (!opzionisu)
        {
            opzioni.SetActive(true);
	    	// In the main menu the options panel appears through its animation; on a level it
	    	// simply shows.
	    	if (!gameObject.GetComponent<traduttore>().sulLivello)
	    	{
	    		opzioni.GetComponent<Animator>().Play("compari");
	    	}
            opzionisu = true;
        }
    }

    public void chiudiOpzioni()
    {
        opzionisu = false;
	 if (!gameObject.GetComponent<traduttore>().sulLivello)
    	{
    		opzioni.GetComponent<Animator>().Play("scompari");
    	}else{
    	opzioni.SetActive(false);
    	}
        
    }

    public void resettaGioco()
    {
        
        // -1 marks a key that was absent, so DeleteAll does not bring it back as a value it never
        // had.
        int lingua = -1;
        int musica = -1;
        
        if (PlayerPrefs.HasKey("lingua"))
        {
            lingua = PlayerPrefs.GetInt("lingua");
        }
        
        if (PlayerPrefs.HasKey("musica"))
        {
            musica = PlayerPrefs.GetInt("musica");
        }
            
        
        PlayerPrefs.DeleteAll();
        
        if (lingua != -1)
        {
            PlayerPrefs.SetInt("lingua", lingua);
        }
        
        if (musica != -1)
        {
            PlayerPrefs.SetInt("musica", musica);
        }
        
        PlayerPrefs.Save();
        
        gameObject.GetComponent<statistiche>().resettato();
        
        Handheld.Vibrate();

    }

    public void audio()
    {
        // A missing key counts as off, so the first press turns sound on.
        if (PlayerPrefs.HasKey("musica") && PlayerPrefs.GetInt("musica") == 1)
        {
            pulsanteAudio.GetComponent<Image>().sprite = rosso;
            AudioListener.volume = 0;
            PlayerPrefs.SetInt("musica", 0);
        }
        else
        {
            pulsanteAudio.GetComponent<Image>().sprite = verde;
            AudioListener.volume = 1;
            PlayerPrefs.SetInt("musica", 1);
        }
    }

    public void cambiaLingua(int quale)
    {
        PlayerPrefs.SetInt("lingua", quale);
        gameObject.GetComponent<traduttore>().traduci(quale);
        
        // The component check lets this work on objects without a statistics panel.
        if (gameObject.GetComponent<statistiche>())
        {
            gameObject.GetComponent<statistiche>().cambiaLingua();
        }
    }

    public void riprendi()
    {
        menu.SetActive(false);
        opzioni.SetActive(false);
        opzionisu = false;
        Time.timeScale = scalatempo;
    }
    
    public void mostraMenuLivello()
    {
        menu.SetActive(true);
        opzioni.SetActive(false);
        opzionisu = false;
        // Saves the current speed before freezing, so resuming returns to normal or double speed
        // as it was.
        scalatempo = Time.timeScale;
        Time.timeScale = 0;
    }
    
    
    public void vaiAlloStore()
    {
        caricamento.Vai("store");
    }
    
}
