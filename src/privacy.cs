/*
 * Stores the privacy policy flag, saves PlayerPrefs, then calls caricamento.Vai with "Menu".
 */
using UnityEngine;

public class privacy : MonoBehaviour {

	public void premuto()
    {
		PlayerPrefs.SetInt ("privacypolicy", 1);
		PlayerPrefs.Save();
        caricamento.Vai("Menu");
    }
}
