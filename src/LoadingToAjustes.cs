/*
 * Loading screen: sizes its label, then polls each frame and loads the ajustes scene once its
 * stream progress reaches 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class LoadingToAjustes : MonoBehaviour
{
    public Text loading;
	void Start ()
	{
        loading.fontSize = getFontSize(30);
    }
	
	void Update ()
	{
		if (Application.GetStreamProgressForLevel ("ajustes") == 1) {
			Application.LoadLevel("ajustes");
		}
	}

    private int getFontSize(int defaultValue)
    {
        return Convert.ToInt32(defaultValue * Screen.width / 194d);
    }
}
