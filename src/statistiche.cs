/*
 * Fills the statistics panel with wins, losses and total play time taken from PlayerPrefs. The
 * panel shows only when at least one of the win or loss counters exists and both time totals
 * exist; otherwise it is left as it is. The text is rebuilt on Awake and again on each language
 * change, and the Italian and English branches differ only in their labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class statistiche : MonoBehaviour
{
    public GameObject boxStatistiche;
    public Text tempo;
    public Text sconfitte;
    public Text vittorie;
    private void Awake()
    {
        MettiStatistiche();
    }

    public void cambiaLingua()
    {
        MettiStatistiche();
    }

    private void MettiStatistiche()
    {
        if (PlayerPrefs.HasKey("quanteVittorie") || PlayerPrefs.HasKey("quanteSconfitte"))
        {
            if (PlayerPrefs.HasKey("quantiMinuti") && PlayerPrefs.HasKey("quantiSecondi"))
            {
                boxStatistiche.SetActive(true);

                // A missing "lingua" key also reads as 0, so it falls to the Italian labels.
                if (PlayerPrefs.GetInt("lingua") == 0)
                {
                    //italiano
                    
                    if (PlayerPrefs.HasKey("quanteSconfitte"))
                    {
                        sconfitte.text = "<color=\"red\">Sconfitte:</color> " + PlayerPrefs.GetInt("quanteSconfitte");
                    }else
                    {
                        sconfitte.text = "<color=\"red\">Sconfitte:</color> 0";
                    }
                    
                    if (PlayerPrefs.HasKey("quanteVittorie"))
                    {
                        vittorie.text = "<color=\"green\">Vittorie:</color> " + PlayerPrefs.GetInt("quanteVittorie");
                    }else
                    {
                        vittorie.text = "<color=\"green\">Vittorie:</color> 0";
                    }
                    
                    int min = PlayerPrefs.GetInt("quantiMinuti");
                    int sec = PlayerPrefs.GetInt("quantiSecondi");

                    tempo.text = "Tempo di gioco: ";

                    // Folds surplus seconds into minutes: 5 minutes and 135 seconds give 2 more
                    // minutes and 15 seconds, shown as "07:15".
                    System.TimeSpan t = System.TimeSpan.FromSeconds(sec);
                    min = min + (int)t.TotalMinutes;
                    sec = t.Seconds;

                    // Zero-pads single digits only; 100 minutes or more print in full.
                    if (min <= 9)
                    {
                        tempo.text = tempo.text + "0" + min;
                    }
                    else
                    {
                        tempo.text = tempo.text + "" + min;
                    }

                    tempo.text += ":";

                    if (sec <= 9)
                    {
                        tempo.text = tempo.text + "0" + sec;
                    }
                    else
                    {
                        tempo.text = tempo.text + "" + sec;
                    }
                }
                else
                {
                    
                    //inglese
                    
                    if (PlayerPrefs.HasKey("quanteSconfitte"))
                    {
                        sconfitte.text = "<color=\"red\">Defeats:</color> " + PlayerPrefs.GetInt("quanteSconfitte");
                    }else
                    {
                        sconfitte.text = "<color=\"red\">Defeats:</color> 0";
                    }
                    
                    if (PlayerPrefs.HasKey("quanteVittorie"))
                    {
                        vittorie.text = "<color=\"green\">Victories:</color> " + PlayerPrefs.GetInt("quanteVittorie");
                    }else
                    {
                        vittorie.text = "<color=\"green\">Victories:</color> 0";
                    }
                    
                    int min = PlayerPrefs.GetInt("quantiMinuti");
                    int sec = PlayerPrefs.GetInt("quantiSecondi");

                    tempo.text = "Time Played: ";

                    System.TimeSpan t = System.TimeSpan.FromSeconds(sec);
                    min = min + (int)t.TotalMinutes;
                    sec = t.Seconds;

                    if (min <= 9)
                    {
                        tempo.text = tempo.text + "0" + min;
                    }
                    else
                    {
                        tempo.text = tempo.text + "" + min;
                    }

                    tempo.text += ":";

                    if (sec <= 9)
                    {
                        tempo.text = tempo.text + "0" + sec;
                    }
                    else
                    {
                        tempo.text = tempo.text + "" + sec;
                    }
                    
                }
                
            }
        }
    }

    /// <summary>
    /// Only hides the panel; its text stays as it was until the next rebuild.
    /// </summary>
    public void resettato()
    {
        boxStatistiche.SetActive(false);
    }
}
