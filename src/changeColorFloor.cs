/*
 * Replaces the floor's material with the red one only when the saved background colour is exactly
 * red; otherwise the scene material stays.
 */
using System;
using System.Text;
using UnityEngine;

public class changeColorFloor : MonoBehaviour
{
    public Material red;

    void Start()
    {
        if (PlayerPrefs.GetString(enumData.backgroundColor).Equals(enumData.red))
        {
            MeshRenderer floor = this.gameObject.GetComponent<MeshRenderer>();
            floor.material = red;
        }
    }
}
