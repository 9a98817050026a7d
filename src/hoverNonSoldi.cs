/*
 * Covers a spawn button with its own Image fill when the coins in the match cannot pay mioPrezzo,
 * or when the unit is locked. A unit counts as unlocked once any value exists under the
 * PlayerPrefs key in nomePref. The coin count comes from the object tagged "tracciaSoldiPartita".
 */
using UnityEngine;
using UnityEngine.UI;

public class hoverNonSoldi : MonoBehaviour
{
    private GameObject managerSoldi;
    public int mioPrezzo;
    public string nomePref;
    /// <summary>
    /// Records that this script made the cover, so it only removes covers it placed itself.
    /// </summary>
    private bool fatto;
    private bool sbloccato;

    private void Start()
    {
        managerSoldi = GameObject.FindGameObjectWithTag("tracciaSoldiPartita");

        if (PlayerPrefs.HasKey(nomePref))
        {
            sbloccato = true;
        }
    }

    private void OnGUI()
    {
        int soldiPartenza = managerSoldi.GetComponent<soldi>().soldiPartenza;

        //copre il pulsante se non ci sono abbastanza soldi o non è sbloccato
        if ((soldiPartenza < mioPrezzo || !sbloccato) && gameObject.GetComponent<Image>().fillAmount == 0)
        {
            fatto = true;
            gameObject.GetComponent<Image>().fillAmount = 1;
        }

        if (managerSoldi.GetComponent<soldi>().soldiPartenza >= mioPrezzo && fatto && sbloccato)
        {
            fatto = false;
            gameObject.GetComponent<Image>().fillAmount = 0;
        }
    }
}
