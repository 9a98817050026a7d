/*
 * Runs one upgrade row in the shop: a list of tier values, each with a price, saved under the
 * PlayerPrefs key in chiave. Awake reads the saved value, marks every tier already reached and
 * puts the next tier's price on the button. Each call to compra buys one tier if the coin counter
 * on iSordi holds enough. It saves the new value and the remaining coins under "soldoni", marks
 * the tier and advances. Once the last tier is owned, the button hides and the "purchased" marker
 * shows.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class compraShop : MonoBehaviour {

    public string chiave;
    public GameObject iSordi;
    public int[] valori;
    public int[] prezzi;
    public GameObject[] tacchette;
    public GameObject tacchettaAcquistato;
    public AudioClip buzz;
    public AudioClip acquisto;
    private int valoreCorrente;
    private int indiceCorrente = 0;
    /// <summary>
    /// When true, the tiers run downward, so a lower saved value means a higher tier.
    /// </summary>
    public bool alContrario = false;
        
	void Awake () {
	    
	    if (PlayerPrefs.HasKey(chiave))
	    {
	        valoreCorrente = PlayerPrefs.GetInt(chiave);
	    }else{
	        
	       // With nothing saved, the start value lies beyond every tier: -1 for rising tiers and
	       // 1000 for falling ones, so no tier counts as owned.
	       if (alContrario)
	       {
	           valoreCorrente = 1000;
	       }
	       else
	       {
	           valoreCorrente = -1;
	       }
	        
	    }
	       
	       // Marks tiers in order until the first one not reached. With valori {1,2,3} and a saved
	       // 2, tiers 0 and 1 light up, indiceCorrente ends at 2 and the button shows prezzi[2].
	       for (int i = 0; i < valori.Length; i++)
	       {
	           if (valori[i] > valoreCorrente && !alContrario)
	           {
	               break;
	           }else if (valori[i] < valoreCorrente && alContrario) 
	           {
	               break;
	           }
	           tacchette[i].SetActive(true);
	           indiceCorrente++;
	       }
	       
	       // Only an exact match with the last tier value counts as fully bought.
	       if (valori[valori.Length-1] == valoreCorrente)
	       {
	           tacchettaAcquistato.SetActive(true);
	           this.gameObject.SetActive(false);
	       }
	       

	       if (indiceCorrente < prezzi.Length)
	       {
	           this.gameObject.GetComponentInChildren<Text>().text = "" + prezzi[indiceCorrente];
	       }
	}

	public void compra()
	{
	    // The index check comes first, so prezzi is never read past the last tier.
	    if (indiceCorrente < valori.Length && iSordi.GetComponent<soldiStore>().soldi >= prezzi[indiceCorrente])
	    {
	        PlayerPrefs.SetInt(chiave, valori[indiceCorrente]);
	        // Total coins are saved as the counter's balance minus the price, and the same price
	        // is then passed to the counter's impostaSoldi.
	        PlayerPrefs.SetInt("soldoni", iSordi.GetComponent<soldiStore>().soldi - prezzi[indiceCorrente]);
	        PlayerPrefs.Save();
	        
	        tacchette[indiceCorrente].SetActive(true);
	        iSordi.GetComponent<soldiStore>().impostaSoldi(prezzi[indiceCorrente]);
	        indiceCorrente++;
	        
	        if (indiceCorrente < valori.Length)
	        {
	            
	            this.gameObject.GetComponentInChildren<Text>().text = "" + prezzi[indiceCorrente];
	        }
	        
	        
	        Camera.main.GetComponents<AudioSource>()[0].PlayOneShot(acquisto);
	        
	    }
	    else
	    {
	        Camera.main.GetComponents<AudioSource>()[0].PlayOneShot(buzz);
	    }
	    
	    // Runs after a failed purchase as well, so an exhausted row hides on any press.
	    if (indiceCorrente >= valori.Length)
	    {
	        tacchettaAcquistato.SetActive(true);
	        this.gameObject.SetActive(false);
	    }
	    

	}

	
}
