/*
 * Settings screen that reads the sound, shake, language and background preferences from
 * PlayerPrefs, shows each enabled option through its button sprite, and flips a preference when
 * its button is clicked. Start writes defaults for missing sound, shake and background keys, then
 * derives the four flags, swaps the sprites and wires the listeners, in that order. Each toggle
 * only writes the opposite value and reloads this same scene, so the new state appears because
 * Start runs again and rereads PlayerPrefs.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public class ajustes2 : MonoBehaviour
{

    public Button regresar;
    public Button creditos;
    public Button shake;
    public Sprite shakeActivado;
    public Sprite spanishSprite;
    /// <summary>
    /// These flags are set only in Start and read by the click handlers, so they hold the values
    /// stored when the scene loaded.
    /// </summary>
    private Boolean shakeOn = false;
    public Button sound;
    public Button idioma;
    private Boolean soundOn = false;
    private Boolean spanish = false;
    private Boolean green = false;
    public Sprite spriteSoundOn;
    public Button background;
    public Sprite spriteBackgroundGreen;

    void Start()
    {
        // An empty string means the key was never saved; the default is written before the checks
        // below so they read it back.
        if (PlayerPrefs.GetString(enumData.sound).Equals(string.Empty))
        {
            PlayerPrefs.SetString(enumData.sound, enumData.on);
            soundOn = true;
        }
        if (PlayerPrefs.GetString(enumData.shake).Equals(string.Empty))
        {
            PlayerPrefs.SetString(enumData.shake, enumData.on);
            shakeOn = true;
        }
        if (PlayerPrefs.GetString(enumData.backgroundColor).Equals(string.Empty))
        {
            PlayerPrefs.SetString(enumData.backgroundColor, enumData.green);
            green = true;
        }
        if (PlayerPrefs.GetString(enumData.sound).Equals(enumData.on))
        {
            soundOn = true;
        }
        if (PlayerPrefs.GetString(enumData.shake).Equals(enumData.on))
        {
            shakeOn = true;
        }
        // No default is written for the language, so with nothing saved spanish stays false and a
        // click stores ESPANOL.
        if (PlayerPrefs.GetString(enumData.IDIOMA).Equals(enumData.ESPANOL))
        {
            spanish = true;
        }
        if (PlayerPrefs.GetString(enumData.backgroundColor).Equals(enumData.green))
        {
            green = true;
        }
        changeSprites();
        buildButtons();
    }

    /// <summary>
    /// Only enabled options get a new sprite; a disabled option keeps the sprite the button already
    /// has in the scene.
    /// </summary>
    void changeSprites()
    {
        if (shakeOn)
        {
            shake.image.sprite = shakeActivado;
        }
        if (soundOn)
        {
            sound.image.sprite = spriteSoundOn;
        }
        if (spanish)
        {
            idioma.image.sprite = spanishSprite;
        }
        if (green)
        {
            background.image.sprite = spriteBackgroundGreen;
        }
    }

    void buildButtons()
    {
        regresar.onClick.AddListener(() =>
        {
            goToAjustes();
        });
        creditos.onClick.AddListener(() =>
        {
            Application.LoadLevel("creditos");
        });
        sound.onClick.AddListener(() =>
        {
            // The flag was read at load time, and it still matches the stored value because every
            // toggle reloads the scene right after writing.
            if (soundOn)
            {
                PlayerPrefs.SetString(enumData.sound, enumData.off);
            }
            else
            {
                PlayerPrefs.SetString(enumData.sound, enumData.on);
            }
            Application.LoadLevel("ajustes2");
        });
        idioma.onClick.AddListener(() =>
        {
            if (spanish)
            {
                PlayerPrefs.SetString(enumData.IDIOMA, enumData.INGLES);
            }
            else
            {
                PlayerPrefs.SetString(enumData.IDIOMA, enumData.ESPANOL);
            }
            Application.LoadLevel("ajustes2");
        });
        shake.onClick.AddListener(() =>
        {
            if (shakeOn)
            {
                PlayerPrefs.SetString(enumData.shake, enumData.off);
            }
            else
            {
                PlayerPrefs.SetString(enumData.shake, enumData.on);
            }
            Application.LoadLevel("ajustes2");
        });
        background.onClick.AddListener(() =>
        {
            if (green)
            {
                PlayerPrefs.SetString(enumData.backgroundColor, enumData.red);
            }
            else
            {
                PlayerPrefs.SetString(enumData.backgroundColor, enumData.green);
            }
            Application.LoadLevel("ajustes2");
        });
    }

    void goToAjustes()
    {
        Application.LoadLevel("loadingAjustes");
    }

    // Update is called once per frame
    void Update()
    {
        // The Android back key arrives as Escape and leads to the same loading scene as the back
        // button.
        if ((Application.platform == RuntimePlatform.Android) && Input.GetKeyDown(KeyCode.Escape))
        {
            goToAjustes();
        }
    }
}
