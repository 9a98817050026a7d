/*
 * Spawns allied units at this object's position when the player buys them, charging the match
 * money held by the soldi component on the object tagged "tracciaSoldiPartita". Start reads the
 * unlocked weapon types from PlayerPrefs, and spawn then checks them with the price before cloning
 * a random prefab from the matching array. Spawning stays blocked while any collider that entered
 * this trigger has not yet moved past x = 32. Spawning is also blocked while the public
 * bloccaCountDown flag is set. A refused request plays the buzz clip on the main camera's
 * AudioSource.
 */
using UnityEngine;

public class SpawnAlleati : MonoBehaviour {

	public GameObject[] alleatoMazza;
	public GameObject[] alleatoColtello;
	public GameObject[] alleatoPistola;
	public GameObject[] alleatoMannaia;
	public GameObject[] alleatoBaseball;
	public GameObject[] alleatoFucile;

	bool bloccaSpawn;
	public bool bloccaCountDown;

	public AudioClip audioBuzz;

	public GameObject soldiMissione;

	Collider chi;
	bool coltello, pistola, mannaia, mazza, fucile;

	void Start () {
		soldiMissione = GameObject.FindGameObjectWithTag("tracciaSoldiPartita");

		// A type counts as unlocked when its key exists at all, whatever value is stored under it.
		if(PlayerPrefs.HasKey("coltello"))
		coltello = true;

		if(PlayerPrefs.HasKey("pistola"))
		pistola = true;

		if(PlayerPrefs.HasKey("mannaia"))
		mannaia = true;

		if(PlayerPrefs.HasKey("mazza"))
		mazza = true;

		if(PlayerPrefs.HasKey("fucile"))
		fucile = true;
	}


	/// <summary>
	/// Maps tipo to a price and unlock flag: 1 is mazza at 15, 2 is coltello at 25, 3 is pistola at
	/// 50, 4 is mannaia at 35, 5 is baseball at 5 with no unlock needed, and 6 is fucile at 75. For
	/// example, with 30 money and coltello unlocked, tipo 2 spawns and leaves 5, while tipo 3
	/// buzzes. It returns true only when a unit was spawned.
	/// </summary>
	public bool spawn (int tipo){

	if(!bloccaSpawn && !bloccaCountDown){
			switch (tipo){

			case 1: if(soldiMissione.GetComponent<soldi>().soldiPartenza >= 15 && mazza) {
				GameObject cloneMazza;
				cloneMazza = Instantiate(alleatoMazza[Random.Range(0, alleatoMazza.Length)], transform.position, Quaternion.Euler(0, 90, 0));
				// Sets vivo so the new ally's cammina component starts walking it.
				cloneMazza.GetComponent<cammina>().vivo = true;
				soldiMissione.GetComponent<soldi>().togliSoldi(15);
					return true;
				} else { Camera.main.GetComponent<AudioSource>().PlayOneShot(audioBuzz);}
			break;


			case 2: if(soldiMissione.GetComponent<soldi>().soldiPartenza >= 25 && coltello) {
				GameObject cloneColtello;
				cloneColtello = Instantiate(alleatoColtello[Random.Range(0, alleatoColtello.Length)], transform.position, Quaternion.Euler(0, 90, 0));
				cloneColtello.GetComponent<cammina>().vivo = true;
				soldiMissione.GetComponent<soldi>().togliSoldi(25);
					return true;
				} else { Camera.main.GetComponent<AudioSource>().PlayOneShot(audioBuzz);}
			break;


			case 3: if(soldiMissione.GetComponent<soldi>().soldiPartenza >= 50 && pistola) {
				GameObject clonePistola;
				clonePistola = Instantiate(alleatoPistola[Random.Range(0, alleatoPistola.Length)], transform.position, Quaternion.Euler(0, 90, 0));
				clonePistola.GetComponent<cammina>().vivo = true;
				soldiMissione.GetComponent<soldi>().togliSoldi(50);
					return true;
				} else { Camera.main.GetComponent<AudioSource>().PlayOneShot(audioBuzz);}
			break;

			case 4: if(soldiMissione.GetComponent<soldi>().soldiPartenza >= 35 && mannaia) {
				GameObject cloneMannaia;
				cloneMannaia = Instantiate(alleatoMannaia[Random.Range(0, alleatoMannaia.Length)], transform.position, Quaternion.Euler(0, 90, 0));
				cloneMannaia.GetComponent<cammina>().vivo = true;
				soldiMissione.GetComponent<soldi>().togliSoldi(35);
					return true;
				} else { Camera.main.GetComponent<AudioSource>().PlayOneShot(audioBuzz);}
			break;

			// Baseball allies are the only type gated by money alone, so they can be bought
			// without any PlayerPrefs key.
			case 5: if(soldiMissione.GetComponent<soldi>().soldiPartenza >= 5) {
				GameObject cloneBaseball;
				cloneBaseball = Instantiate(alleatoBaseball[Random.Range(0, alleatoBaseball.Length)], transform.position, Quaternion.Euler(0, 90, 0));
				cloneBaseball.GetComponent<cammina>().vivo = true;
				soldiMissione.GetComponent<soldi>().togliSoldi(5);
					return true;
				} else { Camera.main.GetComponent<AudioSource>().PlayOneShot(audioBuzz);}
			break;

			case 6: if(soldiMissione.GetComponent<soldi>().soldiPartenza >= 75 && fucile) {
				GameObject cloneFucile;
				cloneFucile = Instantiate(alleatoFucile[Random.Range(0, alleatoFucile.Length)], transform.position, Quaternion.Euler(0, 90, 0));
				cloneFucile.GetComponent<cammina>().vivo = true;
				soldiMissione.GetComponent<soldi>().togliSoldi(75);
					return true;
				} else { Camera.main.GetComponent<AudioSource>().PlayOneShot(audioBuzz);}
			break;

		}
		} else {
			Camera.main.GetComponent<AudioSource>().PlayOneShot(audioBuzz);
		}
		return false;
	}

	/// <summary>
	/// Any collider entering the trigger blocks spawning, and it is remembered so Update can tell
	/// when it has cleared the spawn point.
	/// </summary>
	void OnTriggerEnter( Collider x){
		bloccaSpawn = true;
		chi = x;
	}

	void Update(){
		// The Unity null check also fails once the remembered object has been destroyed, and
		// either case releases the block.
		if(chi) {
			if(chi.transform.position.x > 32){
			chi = null;
			}
		}
		if(!chi && bloccaSpawn){
			bloccaSpawn = false;
		}
	}
}
