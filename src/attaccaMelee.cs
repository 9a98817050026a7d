using UnityEngine;

/// <summary>
/// Handles unit against unit fights; the trigger records one target in chi, which is cleared when
/// that target is gone or dead.
/// </summary>
public class attaccaMelee : MonoBehaviour {

    public bool attaccando, zombie, haPistola, haShotgun, triggerato; //triggerato è per far in modo che il timer non aumenti se attivo, attaccando per far partire l'attacco
    public int quantoDannoFaccio = 10; //danno per attacco
    private float timerAttacco; //timer tra un attacco e l'altro
    public Collider chi;
    public GameObject sangue;
    private bool sanguina;

    void Start()
    {
        if(!zombie)
        {
            sangue = GameObject.FindGameObjectWithTag("sangueRosso"); //mi memorizzo il prefab del sangue se non è uno zombie
        }
        else
        {
            sangue = GameObject.FindGameObjectWithTag("sangueVerde");
        }
    }

    void Update()
    {

        // Damage only flows while both sides carry different tags and the attacker is alive; a
        // dead unit has its tag changed, which ends the exchange.
        if (attaccando == true && chi != null && chi.gameObject.tag != this.gameObject.tag && this.gameObject.GetComponent<cammina>().vivo == true 
            && this.gameObject.GetComponent<vita>().nonMorto == true) //se è true attaccando, chi(collider) è occupato, il tag target (tipo il mio tag) non uguale a quello attaccato
        {
            // Flags the base attack script so it stops its own damage timer.
            this.gameObject.GetComponent<attaccaBase>().stoAttaccandoAltro = true; //sta attaccando altro, non faccio attaccare 2 volte con 2 rate diversi
            timerAttacco += Time.deltaTime; //attiva timer per l'effettivo attacco ora che sappiamo che chi è occupato

            if (timerAttacco >= 0.8f) //ogni 0.8 sec attacca
            {
                timerAttacco = timerAttacco - 0.8f;
                                             
                // Zombies deal no damage here; an allied attacker applies damage in both
                // directions, hitting the target and taking the target's own damage back.
                if(zombie)
                {
                    // Fixed yaw turns zombies to face left, allies to face right.
                    this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, -90, 0)); //fornitemi dalla rotazione predefinita perfetta, quindi rotation NON appare a zero in editor
                }
                else
                {
                    chi.gameObject.GetComponent<vita>().togliVita(quantoDannoFaccio); //tolgo la vita di chi stavo colpendo in base al mio danno
                    this.gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0)); //fornitemi dalla rotazione predefinita perfetta, quindi rotation NON appare a zero in editor
                    // Requires the target to carry attaccaMelee; its quantoDannoFaccio is the
                    // return damage.
                    this.gameObject.GetComponent<vita>().togliVita(chi.gameObject.GetComponent<attaccaMelee>().quantoDannoFaccio); //loro rispondono togliendo vita
                    // Matches the sword sound pitch to the game speed, e.g. 0.5 during the end
                    // screen slow motion.
                    this.gameObject.GetComponent<AudioSource>().pitch = Time.timeScale;
                }
            }

        }

        // Roughly one frame in seven spawns a blood splash while fighting, never while paused.
        if(sanguina == true && Random.Range(1, 8) == 1 && this.gameObject.GetComponent<cammina>().vivo == true && this.gameObject.GetComponent<vita>().nonMorto == true && Time.timeScale != 0)
        {
            if (!zombie)
            {
                GameObject danno1 = Instantiate(sangue); //classico prefab cloning
                // Splash appears between 0.3 and 1.5 above the unit and a little towards the
                // camera.
                danno1.transform.position = this.transform.position +
                                            Vector3.up * Random.Range(0.3f, 1.5f) + Vector3.back * 0.6f; //posizione prefab
                danno1.transform.localScale = danno1.transform.localScale * Random.Range(0.5f, 1.5f); //scala la quantità di sangue per dare naturalezza
                Rigidbody fisica1 = danno1.GetComponent<Rigidbody>(); //memorizza il rigidbody per esplosione zombie
                // Pushes from a point behind the unit so drops fly outward; the blood prefab must
                // have a Rigidbody.
                fisica1.AddExplosionForce(400, transform.position + new Vector3(0f, 0f, -1.5f), 5f); //fornisci quella forza lì bro
                fisica1.angularVelocity = Vector3.one; //gira in senzo di orario il sangue
                // Short lifetime keeps the splash count bounded.
                Destroy(danno1,0.6f); //il sangue dopo un po' sparisce
            }
            else
            {
                GameObject danno1 = Instantiate(sangue); //stesse cose ma per gli zombie
                danno1.transform.position = this.transform.position +
                                            Vector3.up * Random.Range(0.3f, 1.5f) + Vector3.back * 0.6f;
                danno1.transform.localScale = danno1.transform.localScale * Random.Range(0.5f, 1.5f);
                Rigidbody fisica1 = danno1.GetComponent<Rigidbody>();
                fisica1.AddExplosionForce(400, transform.position + new Vector3(0f, 0f, -1.5f), 5f);
                // Opposite spin to the ally blood so the two sides look different.
                fisica1.angularVelocity = -Vector3.one; //gira in senzo antiorario il sangue
                Destroy(danno1,0.6f);
            }
        }


        // If the unit ahead has stopped, this one stops too, forming a queue in the lane.
        if (chi != null && chi.gameObject.GetComponent<cammina>().nonCamminare == true) //fai fermare chi sta colpendo
        {
            this.gameObject.GetComponent<cammina>().nonCamminare = true;
            // Same tag means a queued ally, not a fight, so the base attack is allowed again.
            if (chi.gameObject.tag != this.gameObject.tag) //fai in modo che i suoi script memorizzino che sta attaccando qualcosa
            {
                this.gameObject.GetComponent<attaccaBase>().stoAttaccandoAltro = true;
            }
            else //se è alleato
            {
                this.gameObject.GetComponent<attaccaBase>().stoAttaccandoAltro = false;
            }

            // Queued but not fighting units switch to the idle pose matching their weapon.
            if(attaccando == false && this.gameObject.GetComponent<cammina>().vivo == true && this.gameObject.GetComponent<vita>().nonMorto == true)
            {
                if(this.gameObject.GetComponent<cammina>().cripple)
                {
                    this.gameObject.GetComponent<Animator>().Play("aTerraFermo");
                }
                else
                {
                    if (haPistola)
                    {
                        this.gameObject.GetComponent<Animator>().Play("Fermo");
                    }
                    if (haShotgun)
                    {
                        this.gameObject.GetComponent<Animator>().Play("FermoFucile");
                    }
                    if (!haPistola && !haShotgun)
                    {
                        this.gameObject.GetComponent<Animator>().Play("Fermo");
                    }
                }
            }

            
        }

        // The ally ahead walking again releases this unit so the queue moves on.
        if (chi != null && chi.gameObject.GetComponent<cammina>().nonCamminare == false && chi.gameObject.tag == this.gameObject.tag) //stacca chi quando non è più occupato o è stato ucciso
        {
            this.gameObject.GetComponent<cammina>().nonCamminare = false;
            this.gameObject.GetComponent<attaccaBase>().stoAttaccandoAltro = false;
            attaccando = false;
            timerAttacco = 0;
            sanguina = false;
            // attaccando was just set false, so this only checks that the unit is alive.
            if(attaccando == false && this.gameObject.GetComponent<cammina>().vivo == true && this.gameObject.GetComponent<vita>().nonMorto == true)
            {
                if (this.gameObject.GetComponent<cammina>().cripple)
                {
                    this.gameObject.GetComponent<Animator>().Play("aTerraCammina");
                }
                else
                {
                   
                    if (haPistola)
                    {
                        this.gameObject.GetComponent<Animator>().Play("Cammina");
                    }
                    if (haShotgun)
                    {
                        this.gameObject.GetComponent<Animator>().Play("CamminaFucile");
                    }
                    if (!haPistola && !haShotgun)
                    {
                        this.gameObject.GetComponent<Animator>().Play("Cammina");
                    }
                }
            }
                    
        }

        // Target missing or dead resets all fight state; walking resumes only if the unit is not
        // attacking the base, so the base attack is not cut short.
        if (chi == null || chi.gameObject.GetComponent<vita>().nonMorto == false)
        {
            triggerato = false;
            attaccando = false;
            timerAttacco = 0;
            sanguina = false;
            chi = null;
            if(this.gameObject.GetComponent<attaccaBase>().stoAttaccando == false)
            {
                this.gameObject.GetComponent<cammina>().nonCamminare = false;
                this.gameObject.GetComponent<attaccaBase>().stoAttaccandoAltro = false;
            }
        }

    }

    /// <summary>
    /// Only the first collider entering while no target is held is taken; later ones are ignored
    /// until the target is cleared.
    /// </summary>
    void OnTriggerEnter(Collider x) //funzioni when collider enters
    {
        if(triggerato == false && chi == null) //se non c'è nessun tipo con cui interagire
        {
            if (zombie == false) //se è un personaggio non nemico
            {
                // Allies react only to colliders ahead of them on the right, so units behind never
                // stop them.
                if (x.gameObject.transform.position.x > transform.position.x) //se ha una posizione x maggiore rispetto a lui, quindi deve attaccare in questa direzione
                {
                    // Touching an ally ahead means queueing: stop without attacking.
                    if (x.gameObject.tag == "alleato") //se anche lui è un personaggio non nemico
                    {
                        this.gameObject.GetComponent<cammina>().nonCamminare = true;
                        if (haPistola)
                        {
                            this.gameObject.GetComponent<Animator>().Play("Fermo");
                        }
                        if (haShotgun)
                        {
                            this.gameObject.GetComponent<Animator>().Play("FermoFucile");
                        }
                        if (!haPistola && !haShotgun)
                        {
                            this.gameObject.GetComponent<Animator>().Play("Fermo");
                        }
                        triggerato = true;
                        chi = x; //mi memorizzo il mio "bersaglio temporaneo"
                    }
                    // Enemy contact interrupts any base attack and starts the melee timer and
                    // blood.
                    if (x.gameObject.tag == "nemico"	&& this.gameObject.GetComponent<vita>().salute > 0) //se è un nemico
                    {

                        this.gameObject.GetComponent<cammina>().nonCamminare = true; //mi fermo
                        this.gameObject.GetComponent<attaccaBase>().stoAttaccando = false; //non attacco più la base
                        this.gameObject.GetComponent<attaccaBase>().stoAttaccandoAltro = true;
                        if (haPistola)
                        {
                            this.gameObject.GetComponent<Animator>().Play("FermoArma");
                        }
                        if (haShotgun)
                        {
                            this.gameObject.GetComponent<Animator>().Play("FermoArma");
                        }
                        if (!haPistola && !haShotgun)
                        {
                            this.gameObject.GetComponent<Animator>().Play("AttaccoColtello");
                        }
                        attaccando = true; //ora sto attaccando
                        chi = x; //il nemico è il mio bersaglio temporaneo
                        triggerato = true; //fai partire i timer dell'attacco
                        sanguina = true;
                    }
                }
            }
            if (zombie == true)
            {
                // Zombies walk left, so they only react to colliders on their left.
                if (x.gameObject.transform.position.x < transform.position.x)
                {
                    if (x.gameObject.tag == "nemico")
                    {
                        this.gameObject.GetComponent<cammina>().nonCamminare = true;
                        if(this.gameObject.GetComponent<cammina>().cripple)
                        {
                            this.gameObject.GetComponent<Animator>().Play("aTerraFermo");
                        }
                        else
                        {
                            this.gameObject.GetComponent<Animator>().Play("Fermo");
                        }
                        triggerato = true;
                        chi = x;
                    }
                    if (x.gameObject.tag == "alleato"	&& this.gameObject.GetComponent<vita>().salute > 0)
                    {
                        this.gameObject.GetComponent<cammina>().nonCamminare = true;
                        this.gameObject.GetComponent<attaccaBase>().stoAttaccando = false; //non attacco più la base
                        this.gameObject.GetComponent<attaccaBase>().stoAttaccandoAltro = true;
                        if(this.gameObject.GetComponent<cammina>().cripple)
                        {
                            this.gameObject.GetComponent<Animator>().Play("aTerraAttacca");
                        }
                        else
                        {
                            // Range with integer bounds excludes 4, so values 1 to 3 give a one in
                            // three chance.
                            if(Random.Range(1, 4) == 2) //1/3 probabilità di avere l'animazione di attacco veloce
                            {
                                this.gameObject.GetComponent<Animator>().Play("AttaccaVeloce");
                            }
                            else
                            {
                                this.gameObject.GetComponent<Animator>().Play("Attacca");
                            }
                        }
                        attaccando = true;
                        triggerato = true;
                        chi = x;
                        sanguina = true;
                    }
                }
            }
        }
    }
}
