/*
 * Shows a loading screen while another scene loads in the background, then switches to it. Any
 * script calls the static Vai with a scene name; Vai stores that name in a static field and opens
 * the "Caricamento" scene, whose Start reads the name back and begins the async load. The bar and
 * percentage text update each frame until Unity reports 90%, the point where a load held back from
 * activation stops. Start also sets the saved language and "baseball" keys on first run.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

public class caricamento : MonoBehaviour
{
    public Text testoPercentuale;
    public Text testoCaricamento;
    public Image barra;
    public Text testoIntro;
    private int riempimentoBarra;
    
    
    /// <summary>
    /// Static so it survives the scene change made in Vai; Start in the loading scene reads it
    /// afterwards.
    /// </summary>
    private static string Livello;

    private AsyncOperation async;

    public static void Vai(string lv)
    {
        Livello = lv;
        SceneManager.LoadScene("Caricamento");
    }

    private void Start()
    {
        // The stored "lingua" value 0 means Italian and any other value English; with no key, the
        // system language decides and the choice is saved.
        if (PlayerPrefs.HasKey("lingua"))
        {
	        if (PlayerPrefs.GetInt("lingua") == 0)
	        {
	            testoCaricamento.text = "Caricamento...";
	        }else{
	            testoCaricamento.text = "Loading...";
	        }
        }
        else
        {
            if (Application.systemLanguage == SystemLanguage.Italian)
            {
                testoCaricamento.text = "Caricamento...";
                PlayerPrefs.SetInt("lingua",0);
                PlayerPrefs.Save();
            }
            else
            {
                testoCaricamento.text = "Loading...";
                PlayerPrefs.SetInt("lingua",1);
                PlayerPrefs.Save();
            }
        }

        if (!PlayerPrefs.HasKey("baseball"))
        {
            PlayerPrefs.SetInt("baseball",1);
            PlayerPrefs.Save();
        }


        // The "Menu" target shows a different intro caption from every gameplay scene.
        if (Livello == "Menu")
        {
            testoIntro.text = "IXRARIA Games";
        }
        else
        {
            testoIntro.text = "Park Defense";
        }
        
        
        
        

        StartCoroutine(CaricaLivello(Livello));
    }

    IEnumerator CaricaLivello(string liv)
    {
        Application.backgroundLoadingPriority = ThreadPriority.High;
        async = SceneManager.LoadSceneAsync(liv, LoadSceneMode.Single);
        // With activation held back, Unity stops progress at 0.9 until activation is allowed, so
        // the loop below must end at 0.9, not 1.
        async.allowSceneActivation = false;


        while (async.progress < 0.9f)
        {
            yield return null;

            // Progress 0.45 becomes 45 and "45%"; the text never shows more than 89% before the
            // jump to 100%.
            riempimentoBarra = (int) (async.progress * 100);
            testoPercentuale.text = riempimentoBarra + "%";
            barra.fillAmount = async.progress;
        }

        testoPercentuale.text = "100%";
        barra.fillAmount =1;

        // Letting activation go replaces the loading scene, since the load uses Single mode.
        async.allowSceneActivation = true;
    }
    
}
