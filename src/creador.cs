/*
 * Spawns the prefab at this object's position with a random rotation, then after a delay logs,
 * every frame, the position and rotation of the first object tagged cubos.
 */
using System;
using System.Collections;
using UnityEngine;

public class creador : MonoBehaviour
{
    public GameObject prefab;
    public bool imprimir;

    // Start is called before the first frame update
    void Start()
    {
        imprimir = false;
        // Unity's Random.rotation is used here, so each start gives a different orientation.
        Instantiate(prefab, this.gameObject.transform.position, UnityEngine.Random.rotation);
        StartCoroutine(waitAndPrint());
    }

    // Update is called once per frame
    void Update()
    {
        if (imprimir)
        {
            GameObject[] cubos = GameObject.FindGameObjectsWithTag("cubos");
            // GetComponents returns the object's Transform as an array, and at least one
            // cubos-tagged object must exist once logging starts, or indexing the empty array
            // fails.
            Transform[] positions = cubos[0].GetComponents<Transform>();
            Debug.Log(positions[0].position.x + "," + positions[0].position.z + "/ " + positions[0].rotation.eulerAngles.x + "," + positions[0].rotation.eulerAngles.z);
        }
    }

    IEnumerator waitAndPrint()
    {
        Debug.Log("Before Waiting 5 seconds");
        // The actual wait is 4.5 seconds, after which Update starts logging on every frame.
        yield return new WaitForSeconds(4.5f);
        imprimir = true;
    }
}
