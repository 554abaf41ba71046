/*
 * Waits until the FillDices scene is fully streamed and then loads it, scaling its label to the
 * screen width.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loadingToFillDice : MonoBehaviour
{
    private const string fillDices = "FillDices";
    public Text loading;

    void Start()
    {
        loading.fontSize = getFontSize(30);
    }

    // Update is called once per frame
    void Update()
    {
        // No progress text is written here, so the label keeps its scene text until the switch.
        if (Application.GetStreamProgressForLevel(fillDices) == 1)
        {
            Application.LoadLevel(fillDices);
        }
    }

    private int getFontSize(int defaultValue)
    {
        return Convert.ToInt32((defaultValue * Screen.width) / 194d);
    }
}
