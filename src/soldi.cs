/*
 * Holds match money, loaded from the saved "soldipartenza" value or 150 when it is missing. It is
 * changed by aggiungiSoldi and togliSoldi and shown in a child Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class soldi : MonoBehaviour {

	public int soldiPartenza;

	void Start () {

		if(PlayerPrefs.HasKey("soldipartenza")){
			soldiPartenza = PlayerPrefs.GetInt("soldipartenza");
		} else {
			soldiPartenza = 150;
		}
	}
	

	void OnGUI () {
		// The balance is clamped to zero only here, so it can be negative between a deduction and
		// the next GUI pass.
		if(soldiPartenza <= 0){
			soldiPartenza = 0;
		}
		GetComponentInChildren<Text>().text = string.Empty + soldiPartenza;
	}

	public void aggiungiSoldi (int quanto){
		soldiPartenza += quanto;
	}

	public void togliSoldi(int quanto){
		soldiPartenza -= quanto;
	}
}
