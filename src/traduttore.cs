/*
 * Sets menu label texts for the language index passed to traduci: 1 gives English, any other value
 * Italian, with a separate label set when sulLivello marks the in-level pause menu.
 */
using UnityEngine.UI;
using UnityEngine;

public class traduttore : MonoBehaviour {

    public bool sulLivello;

    public Text gioca, esci, credits, negozio, opzioni, opzioni2, infoReset;
    
    public void traduci(int lingua)
    {
        // Only the main-menu branch fills negozio and infoReset; the level branch never touches
        // them, so they are needed only in the main menu.
        if(!sulLivello) { 
            if (lingua == 1)
            {
                gioca.text = "Play";
                esci.text = "Exit";
                credits.text = "Park Defense V1.3 - Music by Rino Castellani";
                negozio.text = "Store";
                opzioni.text = "Options";
                opzioni2.text = "Options";
                infoReset.text = "Reset all game progress";
            }
            else
            {
                gioca.text = "Gioca";
                esci.text = "Esci";
                credits.text = "Park Defense V1.3 - Musica di Rino Castellani";
                negozio.text = "Negozio";
                opzioni.text = "Opzioni";
                opzioni2.text = "Opzioni";
                infoReset.text = "Cancella i progressi di gioco";
            }
        }
        else
        {
            if (lingua == 1)
            {
                gioca.text = "Resume";
                esci.text = "Surrender";
                // In the level, the credits field carries a notice that the store cannot be opened
                // during a match.
                credits.text = "Store not accessible during the mission";
                opzioni.text = "Options";
                opzioni2.text = "Options";
            }
            else
            {
                gioca.text = "Riprendi";
                esci.text = "Arrenditi";
                credits.text = "Non è possibile accedere al negozio durante una partita";
                opzioni.text = "Opzioni";
                opzioni2.text = "Opzioni";
            }
        }
    }
}
