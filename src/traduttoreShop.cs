/*
 * On Awake, fills a shop item's title and description from the Italian strings when PlayerPrefs
 * lingua is 0 or unset, otherwise from the English ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class traduttoreShop : MonoBehaviour {

    public Text titolo, descrizione;
    public string TitoloItaliano, TitoloInglese, descItaliana, descInglese;

	// Use this for initialization
	void Awake () {

        if (PlayerPrefs.GetInt("lingua") == 0)
        {
            titolo.text = TitoloItaliano;
            descrizione.text = descItaliana;
        }
        else
        {
            titolo.text = TitoloInglese;
            descrizione.text = descInglese;
        }
	}
}
