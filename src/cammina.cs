/*
 * Moves a character each frame. It fixes the rotation at -90 or 90 degrees by the zombie flag.
 * While vivo is set, nonCamminare is clear and attaccaBase reports no attack, it plays a walk
 * animation and moves 1.2 units per second. Zombies move along local left and others along local
 * right.
 */
using UnityEngine;

public class cammina : MonoBehaviour {

	public bool zombie;
	public bool nonCamminare;
	public bool cripple;
	public bool vivo = true;

	void Start () {
	
	}

	void Update () {

		if(zombie){
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,-90,0));
		} else {
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,90,0));
		}

		// Rotation is still enforced when the character is stopped or attacking.
		if(vivo && !nonCamminare && !gameObject.GetComponent<attaccaBase>().stoAttaccando){
			
			if(!cripple){
				
				if(gameObject.GetComponent<attaccaMelee>().haPistola){
					gameObject.GetComponent<Animator>().Play("Cammina");
				}
				
				if(gameObject.GetComponent<attaccaMelee>().haShotgun){
					gameObject.GetComponent<Animator>().Play("CamminaFucile");
				}
				
				if(!gameObject.GetComponent<attaccaMelee>().haPistola && !gameObject.GetComponent<attaccaMelee>().haShotgun){
					gameObject.GetComponent<Animator>().Play("Cammina");
				}
				
			} else {
		
				// Crippled characters always use the crawl animation, whatever weapon they hold.
				gameObject.GetComponent<Animator>().Play("aTerraCammina");
			}

			if(zombie){
				transform.Translate(Vector3.left*1.2f*Time.deltaTime);
			} else {
				transform.Translate(Vector3.right*1.2f*Time.deltaTime);
			}

		}
	
	}

}
