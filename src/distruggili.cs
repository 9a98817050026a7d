using UnityEngine;

public class distruggili : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Destroys whatever enters, with no filter on tag or layer.
	/// </summary>
	void OnTriggerEnter(Collider x)
	{
		Destroy (x.gameObject);
	}
}
