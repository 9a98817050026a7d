/*
 * Rewards a boss kill once: when its vita health reaches zero, it adds 200 to the match money,
 * flags the death on the spawner and the camera's musichette, and stops the second camera audio
 * source.
 */
using UnityEngine;

public class boss : MonoBehaviour {

    private GameObject soldi;
    public GameObject spawn;
    private bool detto;

    // Use this for initialization
    void Start () {
        soldi = GameObject.FindGameObjectWithTag("tracciaSoldiPartita");
	}
	
	// Update is called once per frame
	void Update () {

        if(this.gameObject.GetComponent<vita>().salute <= 0 && detto == false)
        {
            soldi.GetComponent<soldi>().soldiPartenza += 200;
            spawn.GetComponent<SpawnNemici>().bossMorto = true;
            Camera.main.GetComponent<musichette>().boss = false;
            Camera.main.GetComponents<AudioSource>()[1].Stop(); //ferma audio extra
            // Latches so the reward is not repeated every frame while the dead object still
            // exists.
            detto = true;
        }

	}
}
