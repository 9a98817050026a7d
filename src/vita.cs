using UnityEngine;

/// <summary>
/// Health of a unit; death disables its colliders, changes its tag, pays coins for zombies and
/// removes the object after 2.5 seconds.
/// </summary>
public class vita : MonoBehaviour {

    public int salute = 10;
    public bool nonMorto = true; //se attivo fa fare animr e fa togliere vita

    private GameObject tracciaSoldi;
    BoxCollider[] arrayColl;

    /// <summary>
    /// Static, so every unit shares the reward value; each Start reloads it from PlayerPrefs,
    /// default 2.
    /// </summary>
    static private int soldimorto = 0; //ogni volta che muore un nemico il player guadagna 2 soldi di base
    //in base alle tipo di bonus devo gestire questa quantità

	// Use this for initialization
	void Start () {
        // Expects at least two BoxColliders, both disabled on death.
        arrayColl = this.gameObject.GetComponents<BoxCollider>(); //mi fornisco dei collider (2)
        tracciaSoldi = GameObject.FindGameObjectWithTag("tracciaSoldiPartita"); //trova oggetto
        if(PlayerPrefs.HasKey("zombiemorto"))
        {
            soldimorto = PlayerPrefs.GetInt("zombiemorto");
        }
        else
        {
            soldimorto = 2;
        }
	}

    void Update()
    {
        // nonMorto guards so death runs only once.
        if(salute <= 0 && nonMorto == true) //se la salute è finita e non è stato chiamato muori fallo
        {
            muori();
        }
    }

    public void togliVita(int quanto) //chiamato dall'esterno
    {
        // No floor at zero; overkill leaves negative health, which other scripts read as dead.
        salute = salute - quanto;
    }

    private void muori()
    {
        this.gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX; //blocca la posizione sull'asse x
        this.gameObject.GetComponent<cammina>().nonCamminare = true; //non camminare più
        this.gameObject.GetComponent<cammina>().vivo = false; //fa in modo che non camminino più
        if(this.gameObject.GetComponent<cammina>().cripple == true)
        {
            this.gameObject.GetComponent<Animator>().Play("aTerraMuori");
        }
        else
        {
            this.gameObject.GetComponent<Animator>().Play("Muori"); //seleziona animazione di morte
        }
        // Other units match on tags nemico and alleato, so the new tag makes the corpse ignored as
        // a target.
        this.gameObject.tag = "noTag"; //togli il tag per cui gli altri devono attaccarti
        nonMorto = false; //chiama lo trigger off degli attacchi
        arrayColl[0].enabled = false; //togli collider (attaccare + prolblema camminare del cazzo)
        arrayColl[1].enabled = false;
        if(this.gameObject.GetComponent<cammina>().zombie) //se era uno zombie
        {
            tracciaSoldi.GetComponent<soldi>().aggiungiSoldi(soldimorto); //aggiungi soldimorto alla traccia (che poi li mette sul tasto soldi)
        }
        Destroy (this.gameObject, 2.5f); //dopo 2.5 sec distruggi il cadavere o l'uomo morto, dipende
    }
}
