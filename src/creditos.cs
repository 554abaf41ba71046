/*
 * Scales the two credit labels to the screen width and returns to scene index 0 on the Android
 * back key.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class creditos : MonoBehaviour
{
    
    public Text company;
    public Text autor;

    void Start()
    {
        company.fontSize = getFontSize(17);
        autor.fontSize = getFontSize(15);
    }

    private void Update()
    {
        if ((Application.platform == RuntimePlatform.Android) && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
    }

    private int getFontSize(int defaultValue)
    {
        // The size grows linearly with width from a 223-pixel base; at 1080 pixels, 17 gives
        // 18360/223 ≈ 82.3, rounded to 82.
        return Convert.ToInt32((defaultValue * Screen.width) / 223d);
    }
}
