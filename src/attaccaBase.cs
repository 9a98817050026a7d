using UnityEngine;

/// <summary>
/// Holds a unit still and damages the opposing base once per second after it reaches the base line
/// with no melee target.
/// </summary>
public class attaccaBase : MonoBehaviour {

    public bool zombie; //true se il personaggio è zombie e dunque il nemico
    public int dannoAllaBase; //quanto danno infligge alla base
    public GameObject laBase; //l'oggetto con cui prendo lo script della base
    public bool pistola, fucile; //per animazioni varie
    public bool stoAttaccando; //variabile booleana per sapere se il personaggio sta attaccando la base
    private float timer; //timer per il danno alla base
    public bool stoAttaccandoAltro; //se l'unità in questione sta attaccando qualcos'altro, e quindi deve smettere di attaccare la base
    
    private Vector3 miaPos; //variabile che contiene la posizione del'unità
    private cammina nonCam; //serve per sapere la situazione del blocco camminata del personaggio

    // Use this for initialization
    void Start () {

        // Side is chosen only by the zombie flag; the tagged base must exist when the unit starts.
        if(zombie)
        {
            laBase = GameObject.FindGameObjectWithTag("baseAmica"); //lo zombie considera la base amica come nemica
        }
        else
        {
            laBase = GameObject.FindGameObjectWithTag("baseZombie");
        }

	}

    // Update is called once per frame
    void Update()
    {
        if (zombie)
        {
            // 32.9 and 75.6 are the x coordinates where zombies and allies reach the opposing
            // base; attack begins only if alive, no melee target and not already fighting.
            if (transform.position.x <= 32.9f && stoAttaccando == false && this.gameObject.GetComponent<vita>().salute > 0 
                && this.gameObject.GetComponent<attaccaMelee>().chi == null && this.gameObject.GetComponent<attaccaMelee>().triggerato == false && stoAttaccando == false
                && stoAttaccandoAltro == false) //se triggerato = false significa che non dovrebbe esserci nessuno con cui combattere
            {
                stoAttaccando = true; //il nemico sta attaccando la base
                this.gameObject.GetComponent<cammina>().nonCamminare = true; //quindi non cammina più
                // Position is captured so the unit can be pinned in place while the attack lasts.
                miaPos = transform.position; //memorizza la posizione in cui è se sta attaccando
                if (this.gameObject.GetComponent<cammina>().cripple)
                {
                    this.gameObject.GetComponent<Animator>().Play("aTerraAttacca");
                }
                else
                {
                    this.gameObject.GetComponent<Animator>().Play("Attacca"); //avvia l'animazione di attacco, l'animazione verrà riavviata ogni volta perchè è in loop
                }
                stoAttaccandoAltro = false;

            }
        }

        if (!zombie) //se non è un nemico
        {
            if (transform.position.x >= 75.6f && stoAttaccando == false && this.gameObject.GetComponent<vita>().salute > 0 
                && this.gameObject.GetComponent<attaccaMelee>().chi == null && this.gameObject.GetComponent<attaccaMelee>().triggerato == false && stoAttaccando == false
                && stoAttaccandoAltro == false)
            {
                // Gun and rifle units use the same idle weapon pose; only knife units use the stab
                // animation.
                if (pistola == false && fucile == false)
                {
                    this.gameObject.GetComponent<Animator>().Play("AttaccoColtello");
                }
                if (pistola)
                {
                    this.gameObject.GetComponent<Animator>().Play("FermoArma");
                }
                if (fucile)
                {
                    this.gameObject.GetComponent<Animator>().Play("FermoArma");
                } 
                stoAttaccando = true;
                miaPos = transform.position;
                this.gameObject.GetComponent<cammina>().nonCamminare = true;
                stoAttaccandoAltro = false;
            }

        }

        // Base damage stops while a melee fight is active, so a unit never deals both kinds of
        // damage at once.
        if (stoAttaccando && stoAttaccandoAltro == false)
        {
            // Resetting position each frame stops physics pushes from sliding the unit off the
            // base.
            transform.position = miaPos; //tieni l'unità bloccata se sta attaccando la base
            timer += Time.deltaTime; //avvia timer per danno
            if(timer >= 1)
            {
                // Keeps leftover time, so over a long attack damage stays at one hit per second.
                timer = timer - 1;
                laBase.GetComponent<dannoBase>().applicaDanno(dannoAllaBase); //applica danno alla base e aggiorna la barra della vita della base
            }
        }
    }
}
