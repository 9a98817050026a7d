/*
 * Blinks the flash while the unit attacks the base or a melee target and is alive, toggling every
 * half second; when neither attack is active the flash is hidden and the cycle resets.
 */
using UnityEngine;

public class spara : MonoBehaviour {

    public GameObject flash;

    private attaccaBase checkBase;
    private attaccaMelee checkMelee;
    private vita checkVita;
    private float timer;
    private bool accendiFlash = true;
	// Use this for initialization
	void Start () {
        checkBase = this.gameObject.GetComponent<attaccaBase>();
        checkMelee = this.gameObject.GetComponent<attaccaMelee>();
        checkVita = this.gameObject.GetComponent<vita>();
	}

    void Update()
    {
        if(checkBase.stoAttaccando == true || checkMelee.attaccando == true)
        {
            if (checkVita.salute > 0)
            {
                timer += Time.deltaTime;
                if (timer >= 0.5f)
                {
                    timer = timer - 0.5f;
                    // accendiFlash starts true, so the first toggle after 0.5 s turns the flash
                    // on, then off 0.5 s later.
                    flash.SetActive(accendiFlash);
                    accendiFlash = !accendiFlash;
                }
            }
            else
            {
                // A unit at zero health still flagged as attacking keeps the flash in its current
                // state.
                timer = 0;
            }
        }
        if(checkBase.stoAttaccando == false && checkMelee.attaccando == false)
        {
            flash.SetActive(false);
            accendiFlash = true;
            timer = 0;
        }
    }
}
