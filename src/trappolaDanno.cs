/*
 * Drives a trap button: Awake enables as many difesa-tagged objects as the saved trappola count,
 * and vaiTrappola deals 100 damage to nemico-tagged units in a fixed area and plays the shot
 * effects. Each use starts a 60-second cooldown that Update shows by draining the hover image one
 * sixtieth per second. With no traps, hover2 covers the button, and a blocked or empty press plays
 * buzz instead.
 */
using UnityEngine.UI;
using UnityEngine;

public class trappolaDanno : MonoBehaviour { //per il danno della trappola

    public GameObject[] difese;
    public AudioClip sparo, buzz;

    private int quanti;
    private bool bloccalo;
    public GameObject hover, hover2;
    private int conto;
    private float timer;

    void Awake()
    {
        // FindGameObjectsWithTag returns only active objects, so the defenses must be active when
        // Awake runs.
        difese = GameObject.FindGameObjectsWithTag("difesa");
        if(PlayerPrefs.HasKey("trappola"))
        {
            quanti = PlayerPrefs.GetInt("trappola");
        }
        for(int i = 0; i<difese.Length; i++) //reset di tutte le difese
        {
            difese[i].SetActive(false);
        }
        // Enables the first quanti entries of the found array; e.g. trappola 2 turns on difese[0]
        // and difese[1].
        for(int i = 0; i < quanti; i++) //accendi giusto quella che si deve
        {
            difese[i].SetActive(true);
        }
        if(quanti == 0)
        {
            hover2.SetActive(true); //attiva hover per blocco trappola finchè non hai trappole
        }
        else
        {
            hover2.SetActive(false);
        }
    }

    void Update()
    {
        if(bloccalo == true)
        {
            timer += Time.deltaTime;
            if(timer >= 1)
            {
                timer = timer - 1;
                conto++;
                // e.g. after 15 seconds conto is 15 and the fill is 1 - 15/60 = 0.75; the float
                // cast avoids integer division.
                hover.GetComponent<Image>().fillAmount = 1 - (float)conto / 60;
            }
            // After 60 ticks the cooldown ends and the trap can fire again.
            if(conto == 60)
            {
                hover.GetComponent<Image>().fillAmount = 0;
                bloccalo = false;
                conto = 0;
            }
        }
    }

    public void vaiTrappola()
    {
        if(quanti > 0 && bloccalo == false)
        {
            hover.GetComponent<Image>().fillAmount = 1;
            bloccalo = true;
            GameObject[] nemici = GameObject.FindGameObjectsWithTag("nemico"); //tutti i nemici
            if(nemici.Length > 0) //se ci sono nemici
            {
                int colpiti = 0;
                for(int i = 0; i<nemici.Length; i++)
                {
                    if (nemici[i] != null)
                    {
                        // The hit area is 50 <= x <= 58 and -2 < z < 2 in world coordinates.
                        if (nemici[i].transform.position.x <= 58)
                        {
                            if (nemici[i].transform.position.x >= 50)
                            {
                                if (nemici[i].transform.position.z < 2)
                                {
                                    if (nemici[i].transform.position.z > -2)
                                    {
                                        nemici[i].GetComponent<vita>().togliVita(100); //colpisci if they are in AoE lol
                                        colpiti++;
                                    }
                                }
                            }
                        }
                    }
                    // Caps hits at two per enabled defense, e.g. quanti 3 stops after 6 enemies.
                    if(colpiti >= (quanti * 2)) //breakkali se sei damaggiato il numero di nemici massimo colpibili (2 per ogni difesa)
                    {
                        break;
                    }
                }
            }
            for(int i = 0; i<quanti; i++) //effetti
            {
                // Only the first two defenses play the shot sound; every enabled one shows its
                // effect through sparalo.
                if(i < 2) //speaker
                {
                    difese[i].GetComponent<AudioSource>().PlayOneShot(sparo);
                }
                difese[i].GetComponent<effettosparo>().sparalo();
            }
        }
        else
        {
            Camera.main.GetComponent<AudioSource>().PlayOneShot(buzz);
        }
    }
}
