/*
 * Shares the player's survival time to Facebook as a link post. Awake reads the language and the
 * saved minutes and seconds from PlayerPrefs, then initializes the SDK. condividiRisultato blocks
 * input, shows a waiting message and starts the share. HandleResult colours the message red or
 * green, then unblocks input.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Facebook.Unity;

public class condividiFacebook : MonoBehaviour {

	bool italiano;
	int minuti, secondi;
	public string linkGooglePlay;
	string testoShare;
	public GameObject immagineblocco, aspetta;

	void Awake ()
    {
		// Language 0 selects Italian. A missing key also reads as 0. Any other value selects
		// English.
		if(PlayerPrefs.GetInt ("lingua") == 0)
        {
			italiano = true;
		}
        else
        {
			italiano = false;
		}
		// The time is read only once here, so later changes to these keys do not reach the share
		// text.
		minuti = PlayerPrefs.GetInt ("minuti");
		secondi = PlayerPrefs.GetInt ("secondi");
		FB.Init(null, null);
	}

	public void condividiRisultato()
    {
		immagineblocco.SetActive (true);
		aspetta.SetActive (true);
		aspetta.GetComponent<Outline> ().effectColor = new Color32 (22, 60, 231, 255);
		if(italiano)
        {
			aspetta.GetComponent<Text> ().text = "Sto inviando il risultato...";
			testoShare = "Ho appena resistito ben " + minuti + " minuti e " + secondi + " secondi ad una immensa orda zombie. E voi? Quanto pensate di durare?!?";
		}
        else
        {
			aspetta.GetComponent<Text> ().text = "Sharing the result...";
			testoShare = "I just survived " + minuti +" minutes and " + secondi + " seconds to a gigantic horde of zombies. And you? How much will you last?!?";
		}
		FB.ShareLink (new Uri (linkGooglePlay), "Park Defense", testoShare, null, HandleResult);
	}

	private void HandleResult(IShareResult result)
    {
		// A cancelled share is reported the same way as an error.
		if (result.Cancelled || !String.IsNullOrEmpty (result.Error))
        {
			aspetta.GetComponent<Outline> ().effectColor = Color.red;
			if(italiano)
            {
				aspetta.GetComponent<Text> ().text = "Errore durante l'invio!";
			}
            else
            {
				aspetta.GetComponent<Text> ().text = "Error while sharing!";
			}
		} 
        else
        {
			aspetta.GetComponent<Outline> ().effectColor = Color.green;
			if(italiano)
            {
				aspetta.GetComponent<Text> ().text = "Condiviso!";
			}
            else
            {
				aspetta.GetComponent<Text> ().text = "Shared!";
			}
		}
		immagineblocco.SetActive (false);
	}

}
