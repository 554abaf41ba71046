/*
 * Loading screen that shows the streaming progress of the ajustes2 scene as a percentage and
 * switches to it once the scene is fully available.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class loadingAjustes2 : MonoBehaviour
{
    public Text loading;

    void Start()
    {
        loading.fontSize = getFontSize(30);
    }

    // Update is called once per frame
    void Update()
    {
        float loadingProgress = Application.GetStreamProgressForLevel("ajustes2");
        // Progress reaches exactly 1 when the scene can be loaded; until then, 0.42 for example
        // shows as "42 %".
        if (loadingProgress == 1)
        {
            Application.LoadLevel("ajustes2");
        }
        else
        {
            loading.text = string.Empty + (loadingProgress * 100) + " %";
        }
    }

    private int getFontSize(int defaultValue)
    {
        // Font size scales from a 194-pixel base; at 1080 pixels, 30 gives 32400/194 ≈ 167.
        return Convert.ToInt32((defaultValue * Screen.width) / 194d);
    }
}
