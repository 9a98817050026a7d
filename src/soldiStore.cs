/*
 * Shows the saved soldoni balance in this Text and lowers it through impostaSoldi; the reduced
 * value is only displayed, not saved here.
 */
using UnityEngine;
using UnityEngine.UI;

public class soldiStore : MonoBehaviour
{
    private Text testo;
    public int soldi;

    void Awake()
    {
        testo = this.gameObject.GetComponent<Text>();
        if(PlayerPrefs.HasKey("soldoni"))
        {
            soldi = PlayerPrefs.GetInt("soldoni");
        }
        else
        {
            soldi = 0;
        }
        testo.text = "" + soldi;
    }

    public void impostaSoldi(int quantoTolgo)
    {
        soldi -= quantoTolgo;
        this.gameObject.GetComponent<Text>().text = "" + soldi;
    }

}
