/*
 * Plays the unit's AudioSource when an attack on the base or a melee target begins, stops it when
 * both attacks end or the unit dies, and keeps its pitch equal to Time.timeScale so slow motion
 * lowers it.
 */
using UnityEngine;

public class suoni : MonoBehaviour {
    
    AudioSource mia;

    private attaccaBase checkSuBase;
    private attaccaMelee checkMelee;
    private vita checkVita;
    private bool fatto;

	// Use this for initialization
	void Start () {
        mia = this.gameObject.GetComponent<AudioSource>();
        checkSuBase = this.gameObject.GetComponent<attaccaBase>();
        checkMelee = this.gameObject.GetComponent<attaccaMelee>();
        checkVita = this.gameObject.GetComponent<vita>();
	}

    void Update()
    {
        mia.pitch = Time.timeScale; //voglio che sia sempre uguale al timescale
        if(checkMelee.attaccando == true || checkSuBase.stoAttaccando == true)
        {
            if(fatto == false 
                && checkVita.nonMorto == true && checkVita.salute > 0)
            {
                // fatto records that Play was already called, so the clip is not restarted every
                // frame of the attack.
                fatto = true;
                mia.Play();
            }
        }
        if(checkMelee.attaccando == false && checkSuBase.stoAttaccando == false 
            && fatto == true)
        {
            mia.Stop();
            fatto = false;
        }
        // Death stops the sound on every frame, whatever the state of fatto.
        if(checkVita.nonMorto == false || checkVita.salute <= 0)
        {
            mia.Stop();
        }
    }
}
