using UnityEngine;

public class camminaMenu : MonoBehaviour {

    public bool vai;

    // Use this for initialization
    void Start() {
        this.gameObject.GetComponent<Animator>().Play("Cammina");
    }

    // Update is called once per frame
    void Update() {
        if(vai == true)
        {
            // Walks left at 0.7 units per second while vai is set.
            transform.Translate(Vector3.left * 0.7f * Time.deltaTime); //va a intro
        }
    }
}
