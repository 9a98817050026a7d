/*
 * An empty component; its Start and Update do nothing.
 */
using UnityEngine;

public class menuGioco : MonoBehaviour
{


    void Start()
    {
    }

    void Update()
    {

    }
}
