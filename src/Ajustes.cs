/*
 * Settings screen for the saved word sets. Start loads the DicesWords file through FileData,
 * highlights the selected set, labels up to four slot buttons and hides the slots that have no
 * set. Clicking a slot selects that set, saves it and reloads the scene. The edit and new buttons
 * store the slot index and die count in ManagerEstados and open the editor. Delete asks for
 * confirmation, removes the set, shifts selectedIndex and saves; DicesWords and FileData persist
 * the whole list as one binary file.
 */
using UnityEngine;
using UnityEngine.UI; //tenes que poner esta parte para cambiar imaganes
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Collections.Generic;

public class Ajustes : MonoBehaviour
{
    public Button regresar;
    public Button newDice;
    public Button ajuestes;
    public Image image1, image2, image3, image4;
    public Text textButton1, textButton2, textbutton3, textButton4;
    public Button words1, words2, words3, words4;
    public GameObject GOWords1, GOWords2, GOWords3, GOWords4;
    public Button editWords1, editWords2, editWords3, editWords4;
    public Button deleteWords1, deleteWords2, deleteWords3, deleteWords4;
    public Sprite spriteImagenOn;
    public GameObject estados;

    DicesWords diceWords ;
    FileData fileData;

    //panel
    public GameObject panel;
    public Button ok;
    public Button cancel;
    public Text questionSure;


    /// <summary>
    /// Order matters: diceWords must be loaded before the sprite, label and hide steps read it. It
    /// stays null when no file exists, and getSize turns that into zero slots.
    /// </summary>
    void Start ()
	{
        fileData = new FileData ();
		diceWords = fileData.load ();
        changeSprites();
        fontSize();
		int size = getSize();
		changeNames (size);
		hideButtons (size);
		buildButtons ();
    }
	private int getSize ()
	{
		int size = 0;
		if (diceWords != null) {
			size = diceWords.wordList.Count;
		}
		return size;
	}
	/// <summary>
	/// Labels are filled from the top slot down, and with four sets the new-dice button image is
	/// hidden because every slot is taken. Example: size 2 sets only labels 2 and 1.
	/// </summary>
	private void changeNames (int size)
	{
		if (size == 4) {
			newDice.image.enabled = false;
			textButton4.text = diceWords.wordList [3].name;			
		}
		if (size >= 3) {
			textbutton3.text = diceWords.wordList [2].name;
		}
		if (size >= 2) {
			textButton2.text = diceWords.wordList [1].name;
		}
		if (size >= 1) {
			textButton1.text = diceWords.wordList [0].name;
		}
	}
	/// <summary>
	/// Hides each slot whose index is at or past the set count; size 2 hides slots 3 and 4, and
	/// size 0 hides all four.
	/// </summary>
	private void hideButtons (int size)
	{
		if (size < 4) {
			hideOptionsWords (GOWords4, editWords4, deleteWords4);
		}
		if (size < 3) {
			hideOptionsWords (GOWords3, editWords3, deleteWords3);
		}
		if (size < 2) {
			hideOptionsWords (GOWords2, editWords2, deleteWords2);
		}
		if (size < 1) {
			hideOptionsWords (GOWords1, editWords1, deleteWords1);
		}
	}
	private void hideOptionsWords (GameObject GOWord, Button edit, Button delete)
	{
		GOWord.SetActive (false);
		edit.image.enabled = false;
		delete.image.enabled = false;
	}


    private void fontSize() {
        textButton1.fontSize = getFontSize(14);
        textButton2.fontSize = getFontSize(14);
        textbutton3.fontSize = getFontSize(14);
        textButton4.fontSize = getFontSize(14);
    }

    /// <summary>
    /// Puts the on sprite on the selected slot's image; nothing changes when there are no sets or
    /// selectedIndex is outside 0 to 3.
    /// </summary>
    private void changeSprites() {
        if (diceWords != null && diceWords.wordList.Count != 0)
        {
            if (diceWords.selectedIndex == 0)
            {
                image1.sprite = spriteImagenOn;
            }
            if (diceWords.selectedIndex == 1)
            {
                image2.sprite = spriteImagenOn;
            }
            if (diceWords.selectedIndex == 2)
            {
                image3.sprite = spriteImagenOn;
            }
            if (diceWords.selectedIndex == 3)
            {
                image4.sprite = spriteImagenOn;
            }
        }
    }

    private void buildButtons() {
		regresar.onClick.AddListener (() => {
			Application.LoadLevel ("loadingCubos");
		});
		ajuestes.onClick.AddListener (() => {
			Application.LoadLevel ("loadingAjustes2");
		});
		newDice.onClick.AddListener (() => {
			// NEW_WORDS marks a new set rather than an index; FillDices and goToFillWords test for it.
			goToFillWords (FillDices.NEW_WORDS);
		});

		//Insert or Update Words PaneL

		editWords1.onClick.AddListener (() => {
			goToFillWords (0);
		});
		editWords2.onClick.AddListener (() => {
			goToFillWords (1);
		});
		editWords3.onClick.AddListener (() => {
			goToFillWords (2);
		});
		editWords4.onClick.AddListener (() => {
			goToFillWords (3);
		});

		//delete ACTIONS
		deleteWords1.onClick.AddListener (() => {
			deleteActions(0);
		});
		deleteWords2.onClick.AddListener (() => {
			deleteActions(1);
		});
		deleteWords3.onClick.AddListener (() => {
			deleteActions(2);
		});
		deleteWords4.onClick.AddListener (() => {
			deleteActions(3);
		});

		// Selecting a set writes it straight to disk, then reloads ajustes so the highlight is
		// rebuilt from the saved file.
		words1.onClick.AddListener (() => {
			diceWords.selectedIndex = 0;
			fileData.update(diceWords);
			goToAjustes();
		});
		words2.onClick.AddListener (() => {
			diceWords.selectedIndex = 1;
			fileData.update(diceWords);
			goToAjustes();
		});
		words3.onClick.AddListener (() => {
			diceWords.selectedIndex = 2;
			fileData.update(diceWords);
			goToAjustes();
		});
		words4.onClick.AddListener (() => {
			diceWords.selectedIndex = 3;
			fileData.update(diceWords);
			goToAjustes();
		});
	}

	/// <summary>
	/// All four delete buttons share one confirm panel, so the old ok and cancel listeners are
	/// removed first; otherwise an earlier click's index would be deleted as well.
	/// </summary>
	private void deleteActions(int indexDelete){
		panel.SetActive (true);
        questionSure.fontSize = getFontSize(24);
        questionSure.text = enumData.youSure.getTraduccion();
        cancel.onClick.RemoveAllListeners();
        ok.onClick.RemoveAllListeners();
        cancel.onClick.AddListener(() => { panel.SetActive(false); });
        ok.onClick.AddListener(() => {
			diceWords.wordList.RemoveAt(indexDelete);
			//si es el primero y justo esta seleccionado -> seleccionar el siguiente
			//si va a elimnar uno anterior al seleccionado -> el inedx decrece
			if(indexDelete == 0 && diceWords.selectedIndex == 0){
				diceWords.selectedIndex = 0;
			}else if(diceWords.selectedIndex >= indexDelete){
				diceWords.selectedIndex --;
			}
			fileData.update(diceWords);
			goToAjustes();		
		});
	}

	private void goToAjustes(){
		Application.LoadLevel ("ajustes");
	}

	/// <summary>
	/// A saved set of 12 words means two dice, so the editor opens with countUser 2; new sets and
	/// 6-word sets open with 1.
	/// </summary>
	private void goToFillWords(int indexEdit){
		ManagerEstados managerEstados = estados.GetComponent<ManagerEstados> ();
		managerEstados.indexEdit = indexEdit;
		if(indexEdit != FillDices.NEW_WORDS && diceWords.wordList[indexEdit].words.Length == 12){
			managerEstados.countUser = 2;
		}else{
			managerEstados.countUser = 1;
		}
		// Keeps the ManagerEstados object alive through LoadLevel so FillDices can read indexEdit
		// and countUser after the scene change.
		DontDestroyOnLoad (managerEstados);
		Application.LoadLevel ("loadingFillDice");
	}

	void Update ()
	{
		// On Android the back key returns to the first scene in the build list.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel(0);
		}
	}

    /// <summary>
    /// Scales a base size by screen width over 194; base 14 on a 1080-wide screen gives 14*1080/194
    /// ≈ 77.9, which rounds to 78.
    /// </summary>
    private int getFontSize(int defaultValue)
    {
        return Convert.ToInt32(defaultValue * Screen.width / 194d);
    }
}

/// <summary>
/// BinaryFormatter serializes the whole object, so these fields are the file layout. selectedIndex
/// indexes wordList and must be in range for the getters below.
/// </summary>
[Serializable]
public class DicesWords
{
	//que nombre de diccionario esta seleccionado
	public int selectedIndex ;
	public List<Words> wordList;

    public DicesWords (List<Words> words, int selectedIndex) {
        this.wordList = words;
        this.selectedIndex = selectedIndex;
    }

	public string[] getSelectedWords(){
		return wordList[selectedIndex].words;
	}

	public string getSelectedName(){
		return wordList[selectedIndex].name;
	}
}

public class FileData
{
    string fileName ;

    public FileData() {
        fileName = Application.persistentDataPath + "/data.dat";
    }

	/// <summary>
	/// File.Create truncates any existing data.dat, so each call rewrites the whole list.
	/// </summary>
	public void update(DicesWords dicesWords)
	{
		FileStream file = File.Create(fileName);
		BinaryFormatter binary = new BinaryFormatter();
		binary.Serialize(file, dicesWords);
		file.Close();
	}
    /// <summary>
    /// Starts a fresh list that holds only this set, selected at 0, and overwrites whatever the
    /// file held.
    /// </summary>
    public void saveNew (Words words)
    {
		List<Words> wordsList = new List<Words> ();
		wordsList.Add (words);
		update(new DicesWords(wordsList, 0));
    }

    /// <summary>
    /// Returns null when no file exists yet, and callers treat that as having no sets.
    /// </summary>
    public DicesWords load()
    {
        if (File.Exists(fileName))
        {
            FileStream file = File.Open(fileName, FileMode.Open);
            BinaryFormatter binary = new BinaryFormatter();
			DicesWords dicesWords = (DicesWords)binary.Deserialize(file);
            file.Close();
			return dicesWords;
        }
        return null;
    }
}
