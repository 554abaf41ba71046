/*
 * Builds the dice faces from the selected saved set. Start makes sure a language preference
 * exists, then loads the sets. If there are none it shows a warning that leads to settings.
 * Otherwise each word is cut to 8 characters and written to its die face: the word's length picks
 * a prebuilt face object with that many letter slots, and each slot's mesh is set from the
 * character. The second die is filled only for a 12-word set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WordsBuilder : MonoBehaviour
{
    /// <summary>
    /// One mesh per supported character; changeMeshesToLetters picks from these.
    /// </summary>
    public Mesh _q, _w, _e, _r, _t, _y, _u, _i, _o, _p
    , _a, _s, _d, _f, _g, _h, _j, _k, _l, _ñ
    , _z, _x, _c, _v, _b, _n, _m, _1, _2, _3, _4, _5
    , _6, _7, _8, _9, _0, _interrogacion, _igual, _admiracion;

	FileData fileData;
	public GameObject panel;
	public Text warning;
	public Button ok;

	void Awake(){
	}

    void Start()
    {
		fileData = new FileData ();
		DicesWords dicesWords = fileData.load ();
        // Runs before any getTraduccion call, so a language is already stored when the warning
        // text is chosen.
        checkIdiom();
		// With no sets saved, this shows a warning whose ok button sends the player to settings.
		if (dicesWords == null || dicesWords.wordList.Count == 0) {
			
			panel.SetActive (true);
            warning.fontSize = getFontSize(24);
            warning.text = enumData.noDices.getTraduccion();
            ok.onClick.AddListener (() => {

				Application.LoadLevel ("loadingAjustes");
			});
		}else{
			// Die 1 takes words 0 to 5 on faces A to F; die 2 is filled only for a 12-word set.
			string[] wordToShow = dicesWords.getSelectedWords ();
			writeSide (getWordValid(wordToShow [0]), "dado1/ladoA/");
			writeSide (getWordValid(wordToShow [1]), "dado1/ladoB/");
			writeSide (getWordValid(wordToShow [2]), "dado1/ladoC/");
			writeSide (getWordValid(wordToShow [3]), "dado1/ladoD/");
			writeSide (getWordValid(wordToShow [4]), "dado1/ladoE/");
			writeSide (getWordValid(wordToShow [5]), "dado1/ladoF/");
			if (wordToShow.Length == 12) {
				writeSide (getWordValid(wordToShow [6]), "dado2/ladoA/");
				writeSide (getWordValid(wordToShow [7]), "dado2/ladoB/");
				writeSide (getWordValid(wordToShow [8]), "dado2/ladoC/");
				writeSide (getWordValid(wordToShow [9]), "dado2/ladoD/");
				writeSide (getWordValid(wordToShow [10]), "dado2/ladoE/");
				writeSide (getWordValid(wordToShow [11]), "dado2/ladoF/");
			}
		}
    }

	/// <summary>
	/// Face paths hold at most 8 letters, so longer words are cut down; a 10-letter word keeps its
	/// first 8.
	/// </summary>
	private string getWordValid(string wordToValid){
		if (wordToValid.Length <= 8) {
			return wordToValid;
		}
		return wordToValid.Substring (0, 8);
	}

    /// <summary>
    /// PlayerPrefs returns an empty string for a missing key. On first run, Spanish is stored when
    /// the system language is Spanish and English otherwise.
    /// </summary>
    private void checkIdiom() {
        if (PlayerPrefs.GetString(enumData.IDIOMA).Equals(string.Empty))
        {
            if (Application.systemLanguage == SystemLanguage.Spanish)
            {
                PlayerPrefs.SetString(enumData.IDIOMA, enumData.ESPANOL);
            }
            else {
                PlayerPrefs.SetString(enumData.IDIOMA, enumData.INGLES);
            }
        }
    }

	/// <summary>
	/// Empty words leave the face unchanged. The word length picks which prebuilt object on the
	/// face is used, and the same length sizes the slot array so letters and slots line up.
	/// </summary>
	private void writeSide(string word,string aSideNamePath){
		if (!word.Equals (string.Empty)) {
			string namePath = getNamePath (aSideNamePath, word.Length);
			GameObject.Find (namePath).SetActive (true);
			changeMeshesToLetters (word.ToCharArray (), getMeshsFilters (namePath, word.Length));
		}
	}

	/// <summary>
	/// Cases fall through with goto and fill from the highest slot down. Example: 3 letters fills
	/// [2] from 3letter, then [1], then [0]. Lengths outside 1 to 8 return unfilled slots, but
	/// writeSide never asks for them because words are cut to 8 and empty ones are skipped.
	/// </summary>
	private MeshFilter[] getMeshsFilters(string url, int countLetters){
		MeshFilter[] meshsFilters = new MeshFilter[countLetters];
		switch (countLetters) {
		case 8:
			meshsFilters [7] = GameObject.Find (url + "/8letter").GetComponentInChildren<MeshFilter> ();
			goto case 7;
		case 7:
			meshsFilters [6] = GameObject.Find (url + "/7letter").GetComponentInChildren<MeshFilter> ();
			goto case 6;		
		case 6:
			meshsFilters [5] = GameObject.Find (url + "/6letter").GetComponentInChildren<MeshFilter> ();
			goto case 5;
		case 5:
			meshsFilters [4] = GameObject.Find (url + "/5letter").GetComponentInChildren<MeshFilter> ();
			goto case 4;
		case 4:
			meshsFilters [3] = GameObject.Find (url + "/4letter").GetComponentInChildren<MeshFilter> ();
			goto case 3;
		case 3:
			meshsFilters [2] = GameObject.Find (url + "/3letter").GetComponentInChildren<MeshFilter> ();
			goto case 2;
		case 2:
			meshsFilters [1] = GameObject.Find (url + "/2letter").GetComponentInChildren<MeshFilter> ();
			goto case 1;
		case 1:
			meshsFilters [0]= GameObject.Find (url + "/1letter").GetComponentInChildren<MeshFilter> ();
			break;
		}
		return meshsFilters;
	}

	/// <summary>
	/// Any length other than 2 to 8 falls to the singular word1Letter object, which serves the
	/// 1-letter case.
	/// </summary>
	private string getNamePath(string url, int countLetters){
		switch (countLetters) {
		case 2:
			return url + "word2Letters";
		case 3:
			return url + "word3Letters";
		case 4:
			return url + "word4Letters";
		case 5:
			return url + "word5Letters";
		case 6:
			return url + "word6Letters";
		case 7:
			return url + "word7Letters";
		case 8:
			return url + "word8Letters";
		default :
			return url + "word1Letter";
		}
	}

    /// <summary>
    /// Upper and lower case share a mesh, and accented vowels use the plain vowel's mesh while Ñ
    /// keeps its own. Example: 'Año!' gives _a, _ñ, _o, _admiracion.
    /// </summary>
    private void changeMeshesToLetters(char[] lettersFromWord, MeshFilter[] meshsFilters)
    {
        // i walks the slot array in step with the characters, so both must have the word's length.
        int i = 0;
        foreach (char letter in lettersFromWord)
        {
            switch (letter)
            {
                case 'Q':
                case 'q': meshsFilters[i].mesh = _q; break;
                case 'W':
                case 'w': meshsFilters[i].mesh = _w; break;
                case 'E':
                case 'e':
                case 'É':
                case 'é': meshsFilters[i].mesh = _e; break;
                case 'R':
                case 'r': meshsFilters[i].mesh = _r; break;
                case 'T':
                case 't': meshsFilters[i].mesh = _t; break;
                case 'Y':
                case 'y': meshsFilters[i].mesh = _y; break;
                case 'U':
                case 'u':
                case 'ú':
                case 'ü':
                case 'Ú': meshsFilters[i].mesh = _u; break;
                case 'I':
                case 'i':
                case 'Í':
                case 'í': meshsFilters[i].mesh = _i; break;
                case 'O':
                case 'o':
                case 'Ó':
                case 'ó': meshsFilters[i].mesh = _o; break;
                case 'P':
                case 'p': meshsFilters[i].mesh = _p; break;
                case 'A':
                case 'a':
                case 'Á':
                case 'á': meshsFilters[i].mesh = _a; break;
                case 'S':
                case 's': meshsFilters[i].mesh = _s; break;
                case 'D':
                case 'd': meshsFilters[i].mesh = _d; break;
                case 'F':
                case 'f': meshsFilters[i].mesh = _f; break;
                case 'G':
                case 'g': meshsFilters[i].mesh = _g; break;
                case 'H':
                case 'h': meshsFilters[i].mesh = _h; break;
                case 'J':
                case 'j': meshsFilters[i].mesh = _j; break;
                case 'K':
                case 'k': meshsFilters[i].mesh = _k; break;
                case 'L':
                case 'l': meshsFilters[i].mesh = _l; break;
                case 'Ñ':
                case 'ñ': meshsFilters[i].mesh = _ñ; break;
                case 'Z':
                case 'z': meshsFilters[i].mesh = _z; break;
                case 'X':
                case 'x': meshsFilters[i].mesh = _x; break;
                case 'C':
                case 'c': meshsFilters[i].mesh = _c; break;
                case 'V':
                case 'v': meshsFilters[i].mesh = _v; break;
                case 'B':
                case 'b': meshsFilters[i].mesh = _b; break;
                case 'N':
                case 'n': meshsFilters[i].mesh = _n; break;
                case 'M':
                case 'm': meshsFilters[i].mesh = _m; break;
                case '1': meshsFilters[i].mesh = _1; break;
                case '2': meshsFilters[i].mesh = _2; break;
                case '3': meshsFilters[i].mesh = _3; break;
                case '4': meshsFilters[i].mesh = _4; break;
                case '5': meshsFilters[i].mesh = _5; break;
                case '6': meshsFilters[i].mesh = _6; break;
                case '7': meshsFilters[i].mesh = _7; break;
                case '8': meshsFilters[i].mesh = _8; break;
                case '9': meshsFilters[i].mesh = _9; break;
                case '0': meshsFilters[i].mesh = _0; break;
                case '=': meshsFilters[i].mesh = _igual; break;
                case '!': meshsFilters[i].mesh = _admiracion; break;
                // A null mesh draws nothing, which leaves a gap for the space.
                case ' ': meshsFilters[i].mesh = null; break;
                // Any character not listed above is shown with the _interrogacion mesh.
                default: meshsFilters[i].mesh = _interrogacion; break;
            }
            i++;
        }
    }

    /// <summary>
    /// Same width-based scaling as the other screens: base 24 at width 388 gives 48.
    /// </summary>
    private int getFontSize(int defaultValue)
    {
        return Convert.ToInt32(defaultValue * Screen.width / 194d);
    }
}
