/*
 * Spawns enemies at this point, one normal zombie at a time, holding off until the last one has
 * walked out of the trigger to x below 75. On an even timer minute not yet used, each frame has a
 * 1 in 5 chance to start a boss wave. The wave stops normal spawns, shows the boss text and loops
 * the boss clip on the camera's second AudioSource. The togliScritta coroutine then spawns the
 * boss after 2.5 seconds. Setting bossMorto from outside resets the spawner to normal spawning.
 */
using UnityEngine;
using System.Collections;

public class SpawnNemici : MonoBehaviour {

	public bool attivo = true;
	public GameObject[] zombieNormali;
	public GameObject[] zombieBOSS;
	public GameObject timer;
	public GameObject scrittaBoss;

	public bool spawnato;
	public bool bossMorto;

	public bool boss;
	public AudioClip clipArrivoBoss;
	int quantiEranoMinuti;

	Collider chi;


	void Start () {
	
	}
	

	void Update () {
	if(chi) {
			if(chi.transform.position.x <75){
			chi = null;
			}
		}
		if(!chi && !attivo){
			attivo = true;
			spawnato = false;
		}

		if(attivo && !spawnato && !boss){
			spawnato = true;
			GameObject clone;
			clone = Instantiate(zombieNormali[Random.Range(0, zombieNormali.Length)], transform.position, Quaternion.Euler(0, -90, 0));
			clone.GetComponent<cammina>().vivo = true;
		}

		// quantiEranoMinuti starts at 0, so minute 0 never triggers a boss, and each even minute
		// triggers at most once. Random.Range(1,6) returns an integer from 1 to 5.
		if(timer.GetComponent<timerGui>().minuti % 2 == 0 && timer.GetComponent<timerGui>().minuti != quantiEranoMinuti && !boss && Random.Range(1,6) == 2){
			boss = true;
			quantiEranoMinuti = timer.GetComponent<timerGui>().minuti;
			scrittaBoss.SetActive(true);
			Camera.main.GetComponents<AudioSource>()[1].loop = true;
			Camera.main.GetComponents<AudioSource>()[1].clip = clipArrivoBoss;
			Camera.main.GetComponents<AudioSource>()[1].Play();
			StartCoroutine("togliScritta");
		}

		if(bossMorto){
			attivo = true;
			bossMorto = false;
			spawnato = false;
			boss = false;
		}
	}


	/// <summary>
	/// Only objects tagged "nemico" pause spawning.
	/// </summary>
	void OnTriggerEnter(Collider x){
		if(x.gameObject.tag == "nemico"){
			attivo = false;
			chi = x;
		}
	}

	IEnumerator togliScritta() {
		if(Application.platform == RuntimePlatform.Android){
			Handheld.Vibrate();
		}

		yield return new WaitForSeconds (2.5f);
		scrittaBoss.SetActive(false);
		Camera.main.GetComponent<musichette>().boss = true;
		// Keeps normal spawning off until bossMorto resets the flags.
		spawnato = true;

		GameObject clone;
		clone = Instantiate(zombieBOSS[Random.Range(0, zombieBOSS.Length)], transform.position, Quaternion.Euler(0, -90, 0));
		clone.GetComponent<cammina>().vivo = true;
		

	}





}
