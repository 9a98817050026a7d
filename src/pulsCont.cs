/*
 * Sets a button label by language and, on press, passes a scene name chosen by the store and gioco
 * flags to caricamento.Vai, with store checked first.
 */
using UnityEngine;
using UnityEngine.UI;

public class pulsCont : MonoBehaviour {

    public bool store, gioco;
	// Use this for initialization
	void Start () {
        // Only the button with neither flag gets its label here; lingua 0 gives the Italian text.
        if(!store && !gioco)
        {
            if(PlayerPrefs.GetInt("lingua") == 0)
            {
                this.gameObject.GetComponentInChildren<Text>().text = "Continua";
            }
            else
            {
                this.gameObject.GetComponentInChildren<Text>().text = "Continue";
            }
        }
	}

    public void vaiAlloStore()
    {
        if(store)
        {
            caricamento.Vai("Menu");
        }
        else if (gioco)
        {
            caricamento.Vai("livello1");
        }
        else
        {
            caricamento.Vai("store");
        }
    }
}
