/*
 * Toggles the game between double speed and normal speed, and swaps the button image to match. A
 * press is ignored while the pausaGioco component on the same object reports a pause, so it cannot
 * change a time scale that pause will restore later.
 */
using UnityEngine;
using UnityEngine.UI;

public class fastForward : MonoBehaviour
{
    private bool applicato;
    public GameObject tasto;
    public Sprite[] immagini;

    public void applicaForward()
    {
        bool inPausa = gameObject.GetComponent<pausaGioco>().inPausa;

        if (!applicato && !inPausa)
        {
            Time.timeScale = 2;
            applicato = true;
            tasto.GetComponent<Image>().sprite = immagini[0];
        }
        else if (!inPausa)
        {
            Time.timeScale = 1;
            applicato = false;
            tasto.GetComponent<Image>().sprite = immagini[1];
        }
    }
}
