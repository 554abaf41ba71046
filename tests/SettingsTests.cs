/*
 * Drives the settings screens end to end through text commands sent to Host, checking the screen
 * dump each command returns and what is stored afterwards. Phone prepares the store and
 * preferences before each scene is opened. NewSet chains the editor steps that every set-creating
 * test needs. The word-set tests read results back through Phone.Stored(), and the preference
 * tests read them back through PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The word-set list, the editor, the preferences, credits and loading screens, through the host.
/// </summary>
public class SettingsTests
{
    /// <summary>From the list: a new set with the given words, named and stored.</summary>
    static string NewSet(string name, params string[] words)
    {
        // Starts from the list scene. The editor opens with a single die's inputs.
        Host.Act("click Ajustes.newDice");
        // Twelve words need the second die, whose inputs word7 to word12 only exist after
        // addButton is clicked.
        if (words.Length == 12)
        {
            Host.Act("click FillDices.addButton");
        }
        for (int i = 0; i < words.Length; i++)
        {
            // Input names are one-based, so words[0] goes into word1.
            Host.Act($"type FillDices.word{i + 1} {words[i]}");
        }
        // Save opens the name prompt, so the name can only be typed after it. Ok stores the set,
        // and its screen is what the caller checks.
        Host.Act("click FillDices.save");
        Host.Act("type FillDices.inputFieldName " + name);
        return Host.Act("click FillDices.ok");
    }

    [Fact]
    public void TheListShowsEachSetInItsSlotAndHighlightsTheSelectedOne()
    {
        // Four sets with index 2 selected. The four-slot list is full, so newDice is drawn off,
        // and only slot 3 carries the on sprite.
        Phone.WithSets(2, "uno", "dos", "tres", "cuatro");
        string screen = Host.Open("ajustes");
        Assert.Contains("image Ajustes.image3 spriteImagenOn", screen);
        Assert.Contains("text Ajustes.textbutton3 \"tres\" 78", screen);
        Assert.Contains("text Ajustes.textButton4 \"cuatro\" 78", screen);
        Assert.Contains("image Ajustes.newDice off", screen);
        Assert.DoesNotContain("image1", screen);

        // With two sets, slots 3 and 4 show no name and their edit and delete buttons are off.
        Phone.WithSets(0, "uno", "dos");
        screen = Host.Open("ajustes");
        Assert.Contains("text Ajustes.textButton2 \"dos\" 78", screen);
        Assert.DoesNotContain("textbutton3", screen);
        Assert.Contains("image Ajustes.editWords3 off", screen);
        Assert.Contains("image Ajustes.deleteWords4 off", screen);
        Assert.DoesNotContain("newDice", screen);
    }

    [Fact]
    public void ChoosingASetStoresItAndTheDiceShowIt()
    {
        Phone.WithSets(0, "uno", "dos");
        Host.Open("ajustes");
        // Slot 2 is index 1, because stored indexes are zero-based while button numbers are
        // one-based.
        Assert.Contains("image Ajustes.image2 spriteImagenOn", Host.Act("click Ajustes.words2"));
        Assert.Equal(1, Phone.Stored().selectedIndex);
        // Returning to the dice scene rebuilds the dice from the newly selected set.
        Assert.Contains("mesh dado1/ladoA/word3Letters/1letter _d", Host.Act("click Ajustes.regresar"));
    }

    [Fact]
    public void DeletingAsksFirstAndRemovesOnlyThatSet()
    {
        Phone.WithSets(0, "uno", "dos", "tres");
        PlayerPrefs.SetString(enumData.IDIOMA, enumData.ESPANOL);
        Host.Open("ajustes");
        // The first delete click only asks for confirmation, in the stored language. Cancel
        // removes the question again.
        Assert.Contains("text Ajustes.questionSure \"¿Éstas seguro?\" 134", Host.Act("click Ajustes.deleteWords2"));
        Assert.DoesNotContain("questionSure", Host.Act("click Ajustes.cancel"));
        // Clicking a second delete button before ok retargets the confirmation, so only set 2 is
        // removed.
        Host.Act("click Ajustes.deleteWords1");
        Host.Act("click Ajustes.deleteWords2");
        string screen = Host.Act("click Ajustes.ok");
        Assert.Equal(new[] { "uno", "tres" }, Phone.Stored().wordList.Select(words => words.name));
        Assert.Contains("text Ajustes.textButton2 \"tres\"", screen);
    }

    [Fact]
    public void DeletingKeepsTheSelectionOnASetThatStillExists()
    {
        // Each tuple gives the selected index, the deleted index and the expected selected name.
        // Deleting the selected first set moves the selection onto "dos", which shifts into its
        // place. Deleting below a selection keeps "tres" selected. Deleting the selected last set
        // falls back to "dos". Deleting an unselected later set leaves "uno" selected.
        foreach ((int selected, int deleted, string kept) in new[] { (0, 0, "dos"), (2, 0, "tres"), (2, 2, "dos"), (0, 1, "uno") })
        {
            Phone.WithSets(selected, "uno", "dos", "tres");
            Host.Open("ajustes");
            Host.Act($"click Ajustes.deleteWords{deleted + 1}");
            Host.Act("click Ajustes.ok");
            Assert.Equal(kept, Phone.Stored().getSelectedName());
        }
    }

    [Fact]
    public void ANewSetIsStoredThroughTheEditor()
    {
        Phone.New();
        Host.Open("ajustes");
        Host.Act("click Ajustes.newDice");
        ManagerEstados estados = GameObject.Find("estados").GetComponent<ManagerEstados>();
        // On an empty store, opening the editor leaves these values on the estados component.
        Assert.Equal((5, 1), (estados.indexEdit, estados.countUser));
        // The first set stored becomes the selection at index 0.
        Assert.StartsWith("scene ajustes\n", NewSet("mine", "a", "b", "c", "d", "e", "f"));
        Assert.Equal(("mine", 0), (Phone.Stored().getSelectedName(), Phone.Stored().selectedIndex));
        // A second set goes into slot 2, and its words are kept in typed order.
        Assert.Contains("text Ajustes.textButton2 \"more\"", NewSet("more", "g", "h", "i", "j", "k", "l"));
        Assert.Equal(new[] { "g", "h", "i", "j", "k", "l" }, Phone.Stored().wordList[1].words);
    }

    [Fact]
    public void EditingShowsTheStoredSetAndReplacesItInPlace()
    {
        Phone.New();
        // Stores a six-word set and a twelve-word set directly, with the first one selected.
        new FileData().update(new DicesWords(new[] { new Words(new[] { "a", "b", "c", "d", "e", "f" }, "six"), new Words(Phone.Twelve, "twelve") }.ToList(), 0));
        Host.Open("ajustes");
        string screen = Host.Act("click Ajustes.editWords2");
        // Editing loads every stored word into its input, both dice included. With no language
        // stored, the labels are in English.
        Assert.Contains("input FillDices.word1 \"uno\" 78", screen);
        Assert.Contains("input FillDices.word12 \"doce\" 78", screen);
        Assert.Contains("text FillDices.dice2 \"DICE #2\"", screen);
        // The name prompt is prefilled, so ok without retyping keeps the name.
        Assert.Contains("input FillDices.inputFieldName \"twelve\"", Host.Act("click FillDices.save"));
        Host.Act("type FillDices.word12 trece");
        Host.Act("click FillDices.ok");
        // The edited set keeps its position, and only the changed word differs.
        Assert.Equal(new[] { "six", "twelve" }, Phone.Stored().wordList.Select(words => words.name));
        Assert.Equal("trece", Phone.Stored().wordList[1].words[11]);
    }

    [Fact]
    public void TheSecondDieIsAddedAndRemovedInTheEditorInItsLanguage()
    {
        Phone.New();
        PlayerPrefs.SetString(enumData.IDIOMA, enumData.ESPANOL);
        Host.Open("ajustes");
        string screen = Host.Act("click Ajustes.newDice");
        // With Spanish stored, the editor's hint and die labels are in Spanish.
        Assert.Contains("text FillDices.tracking \"8 caracteres alfanumericos máximo\" 67", screen);
        Assert.Contains("text FillDices.dice1 \"DADO #1\"", screen);
        Assert.DoesNotContain("word7", screen);
        // Adding the second die shows empty inputs up to word12 and hides the add button.
        screen = Host.Act("click FillDices.addButton");
        Assert.Contains("input FillDices.word12 \"\" 78", screen);
        Assert.Contains("text FillDices.dice2 \"DADO #2\"", screen);
        Assert.DoesNotContain("addButton", screen);
        Assert.Contains("text FillDices.nameText \"Nombre\"", Host.Act("click FillDices.save"));
        // Cancel on the name prompt returns to the word inputs, with the second die still there.
        Host.Act("click FillDices.cancel");
        // Removing the second die drops its inputs and clears its label, so only six words are
        // saved.
        screen = Host.Act("click FillDices.removeButton");
        Assert.DoesNotContain("word7", screen);
        Assert.Contains("text FillDices.dice2 \"\"", screen);
        Host.Act("click FillDices.save");
        Host.Act("click FillDices.ok");
        Assert.Equal(6, Phone.Stored().getSelectedWords().Length);
        // A twelve-word set stores all twelve words, which checks that the second die's inputs are
        // read too.
        NewSet("two", Phone.Twelve);
        Assert.Equal(Phone.Twelve, Phone.Stored().wordList[1].words);
    }

    [Fact]
    public void LeavingTheEditorStoresNothingAndDropsEstados()
    {
        Phone.New();
        // Both the editor's own back button and the platform back action are checked.
        foreach (string leave in new[] { "click FillDices.regresar", "back" })
        {
            Host.Open("ajustes");
            Host.Act("click Ajustes.newDice");
            Host.Act("type FillDices.word1 a");
            Assert.StartsWith("scene ajustes\n", Host.Act(leave));
            // After reopening the list, exactly one estados object exists in the scene.
            Assert.Single(SceneManager.objects, obj => obj.name == "estados");
            // Typing a word without saving writes no store at all.
            Assert.Null(Phone.Stored());
        }
    }

    [Fact]
    public void PreferencesStartOnAndEachToggleStoresTheOtherValue()
    {
        Phone.New();
        string screen = Host.Open("ajustes2");
        // On a fresh phone, opening the preferences writes the defaults and draws the shake, sound
        // and background images in this order.
        Assert.Contains("image ajustes2.shake shakeActivado\nimage ajustes2.sound spriteSoundOn\nimage ajustes2.background spriteBackgroundGreen", screen);
        Assert.Equal(("On", "On", "gren"), (PlayerPrefs.GetString(enumData.sound), PlayerPrefs.GetString(enumData.shake), PlayerPrefs.GetString(enumData.backgroundColor)));
        Host.Act("click ajustes2.sound");
        Host.Act("click ajustes2.shake");
        Host.Act("click ajustes2.background");
        // Each toggle stores the opposite value. The language click redraws only its own image.
        screen = Host.Act("click ajustes2.idioma");
        Assert.Equal("scene ajustes2\nimage ajustes2.idioma spanishSprite\n", screen);
        Assert.Equal(("Off", "Off", "red", "espanol"), (PlayerPrefs.GetString(enumData.sound), PlayerPrefs.GetString(enumData.shake), PlayerPrefs.GetString(enumData.backgroundColor), PlayerPrefs.GetString(enumData.IDIOMA)));
        // A second language click goes back to English.
        Host.Act("click ajustes2.idioma");
        Assert.Equal("ingles", PlayerPrefs.GetString(enumData.IDIOMA));
        Phone.Leads("ajustes2", "click ajustes2.creditos", "creditos");
        Phone.Leads("ajustes2", "click ajustes2.regresar", "ajustes");
        Phone.Leads("ajustes2", "back", "ajustes");
    }

    [Fact]
    public void CreditsAndTheListsOwnButtonsLeadOn()
    {
        Phone.New();
        string screen = Host.Open("creditos");
        // The credit labels are empty but still get their sizes.
        Assert.Contains("text creditos.company \"\" 82\ntext creditos.autor \"\" 73", screen);
        // Back from credits goes to the dice scene, not to the preferences.
        Assert.StartsWith("scene cubos\n", Host.Act("back"));
        Phone.Leads("ajustes", "click Ajustes.regresar", "cubos");
        Phone.Leads("ajustes", "click Ajustes.ajuestes", "ajustes2");
        Phone.Leads("ajustes", "back", "cubos");
    }

    [Fact]
    public void LoadingScreensSizeTheirLabelAndWaitForTheirScene()
    {
        Phone.New();
        foreach ((string loading, string script, string next) in new[] { ("loadingCubos", "LoadingToCubos", "cubos"), ("loadingAjustes", "LoadingToAjustes", "ajustes"), ("loadingFillDice", "loadingToFillDice", "FillDices") })
        {
            // The progress of the scene each screen waits for is set to half.
            Application.streamProgress[next] = 0.5f;
            // These three screens size their label to 167 but leave it empty, even at half
            // progress.
            Assert.Equal($"scene {loading}\ntext {script}.loading \"\" 167\n", Host.Open(loading));
        }
        Application.streamProgress["ajustes2"] = 0.5f;
        // The preferences loading screen writes the rounded percentage of its target scene.
        Assert.Equal("scene loadingAjustes2\ntext loadingAjustes2.loading \"50 %\" 167\n", Host.Open("loadingAjustes2"));
    }
}
