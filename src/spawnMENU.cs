/*
 * Spawns menu zombies one at a time and sets camminaMenu.vai on each. The next zombie waits until
 * the last one tagged "nemico" that entered this trigger has moved to x below 75 or been
 * destroyed.
 */
using UnityEngine;

public class spawnMENU : MonoBehaviour {

	public GameObject[] zombieNormali;
	bool attivo = true;

	Collider chi;
	bool spawnato;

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

		// Spawns immediately on the first frame, because attivo starts true and spawnato starts
		// false.
		if(attivo && !spawnato){
			spawnato = true;
			GameObject clone;
			clone = Instantiate(zombieNormali[Random.Range(0, zombieNormali.Length)], transform.position, Quaternion.Euler(0, -90, 0));
			clone.GetComponent<camminaMenu>().vai = true;
		}

	
	}

	void OnTriggerEnter(Collider x){
		if(x.gameObject.tag == "nemico"){
			attivo = false;
			chi = x;
		}
	}
}
