using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns allies and then locks all six spawn buttons for a cooldown of "tempoattesa" seconds (4 by
/// default). A spawn call stores whether SpawnAlleati accepted it. A following call to
/// bloccaloSpawn starts the cooldown only on success, and it also tells SpawnAlleati that a
/// countdown is running. Update drains the button covers once per second and lifts the lock when
/// time runs out.
/// </summary>
public class premiSpawna : MonoBehaviour
{
    public GameObject spawnAlleati;
    public GameObject hoverSpawn1;
    public GameObject hoverSpawn2;
    public GameObject hoverSpawn3;
    public GameObject hoverSpawn4;
    public GameObject hoverSpawn5;
    public GameObject hoverSpawn6;
    private float timer;
    private float secondiRimasti;
    private bool bloccaCount;
    /// <summary>
    /// Result of the last spawn; bloccaloSpawn clears it, so one success starts at most one
    /// cooldown.
    /// </summary>
    private bool risposta;
    public float tempoAttesa = 4;

    private void Start()
    {
        if (PlayerPrefs.HasKey("tempoattesa"))
        {
            // The saved value is an int, so cooldowns are whole seconds.
            tempoAttesa = PlayerPrefs.GetInt("tempoattesa");
        }
        else
        {
            tempoAttesa = 4;
        }
        secondiRimasti = tempoAttesa;
        mettiTogliBloccoSpawn(false);
    }

    private void Update()
    {
        if (bloccaCount)
        {
            timer = timer + Time.deltaTime;
            if (timer >= 1f)
            {
                // Subtracting 1 rather than resetting keeps the leftover fraction, so the seconds
                // don't drift.
                timer = timer - 1f;
                secondiRimasti--;
                // The cover shrinks by one step per second: with a 4-second wait the fill goes
                // 0.75, 0.5, 0.25, 0.
                hoverSpawn1.GetComponent<Image>().fillAmount = secondiRimasti / tempoAttesa;
                hoverSpawn2.GetComponent<Image>().fillAmount = secondiRimasti / tempoAttesa;
                hoverSpawn3.GetComponent<Image>().fillAmount = secondiRimasti / tempoAttesa;
                hoverSpawn4.GetComponent<Image>().fillAmount = secondiRimasti / tempoAttesa;
                hoverSpawn5.GetComponent<Image>().fillAmount = secondiRimasti / tempoAttesa;
                hoverSpawn6.GetComponent<Image>().fillAmount = secondiRimasti / tempoAttesa;
                // When the count reaches zero it resets to the full wait for the next cooldown and
                // clears the lock on both sides.
                if (secondiRimasti <= 0)
                {
                    secondiRimasti = tempoAttesa;
                    bloccaCount = false;
                    spawnAlleati.GetComponent<SpawnAlleati>().bloccaCountDown = false;
                    mettiTogliBloccoSpawn(false);
                }
            }
        }
    }

    public void spawnalo(int tipo)
    {
        risposta = spawnAlleati.GetComponent<SpawnAlleati>().spawn(tipo);
    }

    /// <summary>
    /// Relies on spawnalo having run first in the same press, since it checks risposta.
    /// </summary>
    public void bloccaloSpawn()
    {
        if (!bloccaCount && risposta)
        {
            spawnAlleati.GetComponent<SpawnAlleati>().bloccaCountDown = true;
            bloccaCount = true;
            risposta = false;
            mettiTogliBloccoSpawn(true);
        }
    }

    /// <summary>
    /// Full fill covers all six buttons; zero uncovers them.
    /// </summary>
    private void mettiTogliBloccoSpawn(bool metti)
    {
        if (metti)
        {
            hoverSpawn1.GetComponent<Image>().fillAmount = 1;
            hoverSpawn2.GetComponent<Image>().fillAmount = 1;
            hoverSpawn3.GetComponent<Image>().fillAmount = 1;
            hoverSpawn4.GetComponent<Image>().fillAmount = 1;
            hoverSpawn5.GetComponent<Image>().fillAmount = 1;
            hoverSpawn6.GetComponent<Image>().fillAmount = 1;
        }
        else
        {
            hoverSpawn1.GetComponent<Image>().fillAmount = 0;
            hoverSpawn2.GetComponent<Image>().fillAmount = 0;
            hoverSpawn3.GetComponent<Image>().fillAmount = 0;
            hoverSpawn4.GetComponent<Image>().fillAmount = 0;
            hoverSpawn5.GetComponent<Image>().fillAmount = 0;
            hoverSpawn6.GetComponent<Image>().fillAmount = 0;
        }
    }
}
