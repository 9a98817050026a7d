/*
 * Plays random tracks one after another on the second AudioSource, switching to the looping boss
 * track once boss is set.
 */
using UnityEngine;

public class musichette : MonoBehaviour {

	public AudioClip[] musiche;
	public AudioClip musicaBoss;
	public bool boss;
	AudioSource sorgente;
	bool partito;

	// Use this for initialization
	void Start () {
		// Index 1 requires at least two AudioSource components on this object.
		sorgente = gameObject.GetComponents<AudioSource> () [1];
	}
	
	// Update is called once per frame
	void Update () {
		if (!sorgente.isPlaying && !this.boss)
        {
			sorgente.loop = false;
			partito = false;
			int i = Random.Range (0, musiche.Length);
			sorgente.PlayOneShot (musiche [i]);
		}
		if(this.boss && !partito)
        {
			sorgente.clip = musicaBoss;
			sorgente.Play ();
			sorgente.loop = true;
			partito = true;
		}
	}
}
