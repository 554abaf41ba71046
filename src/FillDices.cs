/*
 * Editor for one word set. Start reads the slot index and die count that Ajustes left on the
 * persistent estados object and loads the saved sets. It shows 6 or 12 input fields and fills them
 * when an existing set is edited. On ok it builds a Words from the fields and the name panel, then
 * creates the file, appends the set or replaces it, and saves. It then destroys estados and
 * returns to settings. The add and remove buttons switch between one and two dice by changing
 * countUser.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FillDices : MonoBehaviour
{
	/// <summary>
	/// This value lies outside the slot indices 0 to 3 that Ajustes passes, so it cannot be taken
	/// for an existing set.
	/// </summary>
	public const int NEW_WORDS = 5;
    public Button regresar;

    public Button ok;
    public Button save;
    public Button cancel;

    public Button addButton;
    public InputField word1, word2, word3, word4, word5, word6;
    public InputField word7, word8, word9, word10, word11, word12;
    public InputField inputFieldName;
    public GameObject goWord7, goWord8, goWord9, goWord10, goWord11, goWord12;
    public GameObject add;
    public GameObject remove;
    public Button removeButton;
    public Text tracking, nameText;

    public FileData fileData;

	int editIndex;//desde ajustes mira cual quiero editar

	public GameObject panelName;

	GameObject estados;
	DicesWords dicesWords;
	ManagerEstados managerEstados;

    public Text dice1;
    public Text dice2;

    /// <summary>
    /// Fields are filled only when editing an existing set; showComponents is passed whether two
    /// dice are in use.
    /// </summary>
    void Start ()
	{
		fileData = new FileData ();
		dicesWords = fileData.load ();
		estados = GameObject.Find ("estados");
		managerEstados = estados.GetComponent<ManagerEstados> ();
		editIndex = managerEstados.indexEdit; 

        changeIdiom();
        showComponents(managerEstados.countUser == 2);
        fontSize();
		if(editIndex != NEW_WORDS)
			fillFieldsInputs();

        buildButtons();
    }

    private void changeIdiom() {
        if (PlayerPrefs.GetString(enumData.IDIOMA).Equals(enumData.ESPANOL))
        {
            dice1.text = enumData.dice1.spanish;
            tracking.text = enumData.maxChars.spanish;
            nameText.text = enumData.name.spanish;
        }
        else
        {
            dice1.text = enumData.dice1.english;
            tracking.text = enumData.maxChars.english;
            nameText.text = enumData.name.english;
        }
    }

	/// <summary>
	/// Reloads the file and copies the stored set into the inputs. Words 7 to 12 are copied only
	/// when two dice are shown and the set has 12 entries.
	/// </summary>
	private void fillFieldsInputs(){
		
		Words words = fileData.load ().wordList[editIndex];
		string[] storedWords = words.words;
		if (storedWords != null) {
			word1.text = storedWords[0];
			word2.text = storedWords[1];
			word3.text = storedWords[2];
			word4.text = storedWords[3];
			word5.text = storedWords[4];
			word6.text = storedWords[5];
			if (managerEstados.countUser == 2 && storedWords.Length == 12) {
				word7.text = storedWords [6];
				word8.text = storedWords [7];
				word9.text = storedWords [8];
				word10.text = storedWords [9];
				word11.text = storedWords [10];
				word12.text = storedWords [11];
			}
		}
	}

    private void fontSize() {
        tracking.fontSize = getFontSize(12);
        nameText.fontSize = getFontSize(18);
        dice1.fontSize = getFontSize(18);
        dice2.fontSize = getFontSize(18);
        fontSizeWord(word1);
        fontSizeWord(word2);
        fontSizeWord(word3);
        fontSizeWord(word4);
        fontSizeWord(word5);
        fontSizeWord(word6);
        fontSizeTwoDice();
    }

    /// <summary>
    /// Sizes the second die's fields only when they are in use; the add button calls this again
    /// after showing them.
    /// </summary>
    private void fontSizeTwoDice()
    {
        if (managerEstados.countUser == 2)
        {
            fontSizeWord(word7);
            fontSizeWord(word8);
            fontSizeWord(word9);
            fontSizeWord(word10);
            fontSizeWord(word11);
            fontSizeWord(word12);
        }  
    }

    /// <summary>
    /// Sizes every Text child of the field, not only its main text component.
    /// </summary>
    private void fontSizeWord(InputField inputField)
    {
        Text[] texts = inputField.GetComponentsInChildren<Text>();
        foreach (Text text in texts) { 
            text.fontSize = getFontSize(14);
        }
    }

    /// <summary>
    /// Both branches set the same visibility from show; countUser only decides the second die's
    /// label. Example: one die hides fields 7 to 12 and remove, and shows add.
    /// </summary>
    private void showComponents(bool show) {
        if (managerEstados.countUser == 1) {
            goWord7.SetActive(show);
            goWord8.SetActive(show);
            goWord9.SetActive(show);
            goWord10.SetActive(show);
            goWord11.SetActive(show);
            goWord12.SetActive(show);
            remove.SetActive(show);
            add.SetActive(!show);
            dice2.text = String.Empty;
        }
        if (managerEstados.countUser == 2)
        {
            goWord7.SetActive(show);
            goWord8.SetActive(show);
            goWord9.SetActive(show);
            goWord10.SetActive(show);
            goWord11.SetActive(show);
            goWord12.SetActive(show);
            remove.SetActive(show);
            add.SetActive(!show);
            dice2.text = enumData.dice2.getTraduccion();
        }
    }

    private void buildButtons() {

        regresar.onClick.AddListener(() => { Destroy(estados); Application.LoadLevel("loadingAjustes"); });

		//actualizar o insertar la palabra
		save.onClick.AddListener (() => { 
			// Opens the name panel and pre-fills the stored name when an existing set is edited.
			panelName.SetActive(true);
			//para que se cargue igual
			if(dicesWords != null && editIndex != NEW_WORDS){
				inputFieldName.text = dicesWords.wordList[editIndex].name;
			}
			fontSizeWord(inputFieldName);
		});
		cancel.onClick.AddListener (() => { panelName.SetActive(false); });

		ok.onClick.AddListener (() => { 
			// Three outcomes: with no file yet, it is created with this set selected; a new set is
			// appended; an edit replaces the set at editIndex in place.
			if(editIndex == NEW_WORDS){
				//creamos el diccionario vacio
				if(dicesWords == null){
					fileData.saveNew(buildWords());
				}else{//agregamos una y actualizamos
					//Guardamos
					dicesWords.wordList.Add(buildWords());
					fileData.update(dicesWords);
				}
			}else{//actualizamos el diccionario en el index editIndex
				dicesWords.wordList[editIndex] = buildWords();
				fileData.update(dicesWords);
			}
			// estados was kept alive with DontDestroyOnLoad, so it is destroyed here before
			// leaving.
			Destroy(estados);
			Application.LoadLevel ("loadingAjustes");
		});

		// Switching die count only changes countUser and visibility. Words typed in hidden fields
		// stay, but buildWordsArray leaves them out when countUser is 1.
		addButton.onClick.AddListener (() => { managerEstados.countUser = 2; showComponents(true); fontSizeTwoDice(); });
		removeButton.onClick.AddListener (() => { managerEstados.countUser = 1; showComponents(false); });
	}

	//numCubos 1 o 2
	private Words buildWords(){
		// The array size follows countUser, the same flag buildWordsArray tests, so all 6 or 12
		// entries are filled.
		if (managerEstados.countUser == 1) {
			return new Words(buildWordsArray(6), inputFieldName.text);
		} else {
			return new Words(buildWordsArray(12), inputFieldName.text);
		}
	}
	private string[] buildWordsArray(int countWords){
        string[] words = new string[countWords];
		words[0] = word1.text;
        words[1] = word2.text;
        words[2] = word3.text;
        words[3] = word4.text;
        words[4] = word5.text;
        words[5] = word6.text;
		if (managerEstados.countUser == 2) {
			words [6] = word7.text;
			words [7] = word8.text;
			words [8] = word9.text;
			words [9] = word10.text;
			words [10] = word11.text;
			words [11] = word12.text;
		}
        return words;
    }

	void Update ()
	{
		// The Android back key discards estados and returns to settings without saving.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
			Destroy(estados);
			Application.LoadLevel("loadingAjustes");
		}
	}

    private int getFontSize(int defaultValue) {
        return Convert.ToInt32(defaultValue * Screen.width / 194d);
    }
}
