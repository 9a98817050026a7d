using UnityEngine.UI;
using UnityEngine;

public class timerGui : MonoBehaviour {

    public GameObject scritta;
    private float timer;
    public int secondi, minuti;
    private GameObject soldis;
    
	// Use this for initialization
	void Start ()
    {
        scritta.GetComponent<Text>().text = "00:00";
        // Match coins are found by tag and must exist in the level scene.
        soldis = GameObject.FindGameObjectWithTag("tracciaSoldiPartita");

    }
	
	// Update is called once per frame
	void Update () {
        timer += Time.deltaTime; //scorre il timer
        if(timer >= 1) //se maggiore di un secondo
        {
            // Keeps the fraction over one second so the clock does not drift behind real time.
            timer = timer - 1f; //sottrae un secondo dal timer
            secondi++; //aggiunge un secondo
            if(secondi == 60) //se secondi sono 60
            {
                secondi = 0; //azzera i secondi
                // Each full minute survived adds 50 to the match coins.
                soldis.GetComponent<soldi>().soldiPartenza += 50;
                minuti++; //aggiunge un minuto
            }

            //Visualizzazione in base alla combinazione di minuti e secondi (se a due cifre o a singola)
            if(secondi <= 9 && minuti <= 9)
            {
                scritta.GetComponent<Text>().text = "0" + minuti + ":0" + secondi;
            }
            else if (secondi > 9 && minuti <= 9)
            {
                scritta.GetComponent<Text>().text = "0" + minuti + ":" + secondi;
            }
            else if (secondi > 9 && minuti > 9)
            {
                scritta.GetComponent<Text>().text = "" + minuti + ":" + secondi;
            }
            else if(secondi <= 9 && minuti > 9)
            {
                scritta.GetComponent<Text>().text = "" + minuti + ":0" + secondi;
            }
        }
    }
}
