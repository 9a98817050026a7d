/*
 * On the first run only, shows the tutorial tooltips in the saved language and marks the tutorial
 * key at once; chiudiTutorial hides both sets.
 */
using UnityEngine;

public class inizioGiocoTutorial : MonoBehaviour {

	public GameObject tooltipsITA, tooltipsENG;
	
	void Awake ()
    {
		if(!PlayerPrefs.HasKey("tutorial"))
        {
			if(PlayerPrefs.GetInt("lingua") == 0) //italiano
            {
				tooltipsITA.SetActive (true);
			}
            else
            {
				tooltipsENG.SetActive (true);
			}
			PlayerPrefs.SetInt ("tutorial", 1);
			PlayerPrefs.Save();
		}
	}

	public void chiudiTutorial()
    {
		tooltipsENG.SetActive (false);
		tooltipsITA.SetActive (false);
	}
}
