/*
 * Loading screen: sizes its label, then polls each frame and opens cubos once that scene is fully
 * streamed.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LoadingToCubos : MonoBehaviour
{
    public Text loading;
	void Start ()
	{
        loading.fontSize = getFontSize(30);
    }
	
	void Update ()
	{
		if (Application.GetStreamProgressForLevel ("cubos") == 1) {
			Application.LoadLevel("cubos");
		}
	}

    private int getFontSize(int defaultValue)
    {
        return Convert.ToInt32(defaultValue * Screen.width / 194d);
    }
}
