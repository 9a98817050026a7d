/*
 * Shows the effetto object when sparalo is called and hides it again 1.5 seconds later; it starts
 * hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class effettosparo : MonoBehaviour {

    public GameObject effetto;

	// Use this for initialization
	void Start () {
        effetto.SetActive(false);
	}

    public void sparalo()
    {
        effetto.SetActive(true);
        StartCoroutine("finito");
    }

    IEnumerator finito()
    {
        yield return new WaitForSeconds(1.5f);
        effetto.SetActive(false);
    }
}
