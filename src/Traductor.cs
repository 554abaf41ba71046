/*
 * Pairs a Spanish and an English string; getTraduccion returns the Spanish one only when the
 * stored language preference equals ESPANOL.
 */
using UnityEngine;

public class Traductor
{
    public string spanish;
    public string english;

    public Traductor(string spanish, string english) {
        this.spanish = spanish;
        this.english = english;
    }

    public string getTraduccion() {
        if (PlayerPrefs.GetString(enumData.IDIOMA).Equals(enumData.ESPANOL))
        {
            return spanish;
        }
        return english;
    }
}
