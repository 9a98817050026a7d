/*
 * Runs the end-of-match screen. Awake turns the time saved under "minuti" and "secondi" into
 * coins, times the stored multiplier. It adds them to "soldoni", updates the win, loss and
 * total-time statistics and shows a victory title if the "vittoria" key was present. Update then
 * counts a clock up to the time survived, one second per step, with steps getting faster. When the
 * count reaches the target it deletes the time keys, and a coroutine reveals the multiplier and
 * then the total.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class gameOver : MonoBehaviour
{
    private int minuti;
    private int secondi;
    public GameObject testoMoltiplicatore;
    public GameObject totale;
    public Text resistito;
    public Text titolo;
    public AudioClip sbam;
    public AudioClip tic;
    private float timer;
    private bool stopMinuti;
    private string testoM;
    private string testoS;
    private bool italiano;
    private bool fatto;
    private int tempo;
    private int total;
    private bool vittoria;
    public GameObject facebook;
    /// <summary>
    /// Stays 1 when no "moltiplicatore" key is saved.
    /// </summary>
    private int quantoMoltiplica = 1;
    private float intervallo = 0.1f;

    private void Awake()
    {
        // The previous scene may have been paused or in fast forward, and both counting and
        // WaitForSeconds depend on the time scale.
        Time.timeScale = 1;

        if (PlayerPrefs.HasKey("lingua"))
        {
            italiano = PlayerPrefs.GetInt("lingua") != 1;
        }
        else
        {
            italiano = Application.systemLanguage == SystemLanguage.Italian;
        }

        if (PlayerPrefs.HasKey("moltiplicatore"))
        {
            quantoMoltiplica = PlayerPrefs.GetInt("moltiplicatore");
        }

        testoMoltiplicatore.SetActive(false);
        totale.SetActive(false);

        if (PlayerPrefs.HasKey("musica") && PlayerPrefs.GetInt("musica") == 0)
        {
            AudioListener.volume = 0;
        }

        //soldi guadagnati nella partita
        int soldiTotali = PlayerPrefs.HasKey("soldoni") ? PlayerPrefs.GetInt("soldoni") : 0;
        // Coins equal seconds survived times the multiplier: 2:15 with x3 gives 135 × 3 = 405.
        total = (PlayerPrefs.GetInt("minuti") * 60 + PlayerPrefs.GetInt("secondi")) * quantoMoltiplica;
        PlayerPrefs.SetInt("soldoni", soldiTotali + total);

        //statistiche
        if (PlayerPrefs.HasKey("vittoria"))
        {
            // The "vittoria" key is a one-shot flag; deleting it keeps the next match from
            // counting as a win unless the key is set again.
            PlayerPrefs.SetInt("quanteVittorie", PlayerPrefs.GetInt("quanteVittorie", 0) + 1);
            PlayerPrefs.DeleteKey("vittoria");
            vittoria = true;
        }
        else
        {
            PlayerPrefs.SetInt("quanteSconfitte", PlayerPrefs.GetInt("quanteSconfitte", 0) + 1);
        }

        // Minutes and seconds are summed separately, so "quantiSecondi" can grow past 59; the
        // statistics screen folds the extra seconds into minutes.
        PlayerPrefs.SetInt("quantiMinuti", PlayerPrefs.GetInt("quantiMinuti", 0) + PlayerPrefs.GetInt("minuti"));
        PlayerPrefs.SetInt("quantiSecondi", PlayerPrefs.GetInt("quantiSecondi", 0) + PlayerPrefs.GetInt("secondi"));
        PlayerPrefs.Save();

        if (vittoria)
        {
            titolo.text = italiano ? "Vittoria!" : "Victory!";
        }

        Camera.main.GetComponent<AudioSource>().PlayOneShot(tic);
    }

    private void Update()
    {
        timer += Time.deltaTime;

        // At most one step is taken per frame, so at very short intervals the frame rate sets the
        // counting speed.
        if (timer >= intervallo)
        {
            timer -= intervallo;
            tempo++;

            //il conteggio accelera
            if (tempo >= 30 && intervallo > 0.0005f)
            {
                tempo = 0;
                timer = 0;
                intervallo = intervallo / 2;
            }

            if (!stopMinuti)
            {
                // Stops once the counted minutes and seconds both reach the saved ones; a saved
                // 0:00 stops on the first step.
                if (minuti >= PlayerPrefs.GetInt("minuti") && secondi >= PlayerPrefs.GetInt("secondi"))
                {
                    stopMinuti = true;
                    PlayerPrefs.DeleteKey("minuti");
                    PlayerPrefs.DeleteKey("secondi");
                    PlayerPrefs.Save();
                }
                else
                {
                    // Ticks sound only during the first 0.1-second phase, since 0.05 is not above
                    // 0.05.
                    if (intervallo > 0.05f)
                    {
                        Camera.main.GetComponent<AudioSource>().PlayOneShot(tic);
                    }

                    secondi++;
                    if (secondi >= 60)
                    {
                        minuti++;
                        secondi = 0;
                    }

                    testoM = minuti <= 9 ? "0" + minuti : "" + minuti;
                    testoS = secondi <= 9 ? "0" + secondi : "" + secondi;

                    if (!italiano)
                    {
                        resistito.text = "Time survived:  <color=\"#00FF56FF\">" + testoM + ":" + testoS + "</color>";
                    }
                    else
                    {
                        resistito.text = "Tempo trascorso:  <color=\"#00FF56FF\">" + testoM + ":" + testoS + "</color>";
                    }
                }
            }
        }

        // fatto ensures the closing sound and the coroutine start only once.
        if (stopMinuti && !fatto)
        {
            Camera.main.GetComponent<AudioSource>().PlayOneShot(tic);
            StartCoroutine("oleAnimazioni");
            fatto = true;
        }
    }

    /// <summary>
    /// The string form of StartCoroutine finds this method by name, so renaming it breaks that
    /// call.
    /// </summary>
    IEnumerator oleAnimazioni()
    {
        yield return new WaitForSeconds(0.8f);

        Text testo = testoMoltiplicatore.GetComponent<Text>();
        if (italiano)
        {
            testo.text = "Bonus moltiplicativo: <color=\"#00FF56FF\"> x" + quantoMoltiplica + "</color>";
        }
        else
        {
            testo.text = "Score multiplier: <color=\"#00FF56FF\"> x" + quantoMoltiplica + "</color>";
        }

        Camera.main.GetComponent<AudioSource>().PlayOneShot(sbam);
        testoMoltiplicatore.SetActive(true);
        testoMoltiplicatore.GetComponent<Animation>().Play();

        yield return new WaitForSeconds(1.8f);

        totale.GetComponentInChildren<Text>().text = total + "";
        Camera.main.GetComponent<AudioSource>().PlayOneShot(sbam);
        totale.SetActive(true);
        totale.GetComponent<Animation>().Play();
    }
}
