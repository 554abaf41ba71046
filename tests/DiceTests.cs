/*
 * Drives the dice scene, cubos, through the example's host. Each test first resets the phone with
 * Phone, then saves word sets or preferences through FileData and PlayerPrefs, opens the scene and
 * checks printed screen lines, stored values or objects found by name. The host and engine keep
 * all their state in static fields, so every test starts from Phone and the tests run one at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The dice scene, cubos, driven through the example's host.
/// </summary>
public class DiceTests
{
    [Fact]
    public void WithoutSavedSetsTheWarningInTheStoredLanguageLeadsToTheList()
    {
        // Phone.New sets the system language to English, so the Spanish warning comes from the
        // stored preference.
        Phone.New();
        PlayerPrefs.SetString(enumData.IDIOMA, enumData.ESPANOL);
        Assert.Contains("text WordsBuilder.warning \"NO TIENE DADOS CONFIGURADOS\" 134", Host.Open("cubos"));
        // Act runs frames until no load is asked, so a loading scene in between is passed within
        // this one call.
        Assert.StartsWith("scene ajustes\n", Host.Act("click WordsBuilder.ok"));

        // A saved list holding no sets still counts as having no dice.
        new FileData().update(new DicesWords(new List<Words>(), 0));
        Assert.Contains("text WordsBuilder.warning", Host.Open("cubos"));
    }

    [Fact]
    public void TheSelectedSetsWordsGoOnBothDiceAndTheLanguageIsSet()
    {
        Phone.New();
        // Set 1, the twelve words, is selected; the first set, all nulls, is not used.
        new FileData().update(new DicesWords(new List<Words> { new Words(new string[6], "other"), new Words(Phone.Twelve, "twelve") }, 1));
        string screen = Host.Open("cubos");
        // Dado1 takes words 1 to 6 on faces A to F and dado2 words 7 to 12: dado1's ladoA is
        // "uno", whose third letter uses mesh _o; dado2's ladoF is "doce", fourth letter _e.
        Assert.Contains("mesh dado1/ladoA/word3Letters/3letter _o", screen);
        Assert.Contains("mesh dado1/ladoF/word4Letters/1letter _s", screen);
        Assert.Contains("mesh dado2/ladoA/word5Letters/5letter _e", screen);
        Assert.Contains("mesh dado2/ladoF/word4Letters/4letter _e", screen);
        // With no language stored, opening writes the English system language to the preferences.
        Assert.Equal(enumData.INGLES, PlayerPrefs.GetString(enumData.IDIOMA));
    }

    [Fact]
    public void LettersShareMeshesAndAWordKeepsEightLetters()
    {
        Phone.With("ÉéeÑñ", "09=!", "a b", "?", "abcdefghij", "");
        string screen = Host.Open("cubos");
        // É and e share the mesh _e, while ñ keeps its own mesh _ñ.
        Assert.Contains("word5Letters/1letter _e\n", screen);
        Assert.Contains("word5Letters/3letter _e\n", screen);
        Assert.Contains("word5Letters/5letter _ñ\n", screen);
        // Digits keep their own meshes, while = and ! use named ones.
        Assert.Contains("ladoB/word4Letters/1letter _0\nmesh dado1/ladoB/word4Letters/2letter _9\nmesh dado1/ladoB/word4Letters/3letter _igual\nmesh dado1/ladoB/word4Letters/4letter _admiracion", screen);
        // The space in "a b" takes the middle slot with no mesh, so the 1letter and 3letter lines
        // are adjacent.
        Assert.Contains("ladoC/word3Letters/1letter _a\nmesh dado1/ladoC/word3Letters/3letter _b", screen);
        Assert.Contains("ladoD/word1Letter/1letter _interrogacion", screen);
        // The ten-letter word goes on the eight-letter slots and stops at its eighth letter, h.
        Assert.Contains("ladoE/word8Letters/8letter _h", screen);
        // An empty word prints no mesh line on its face.
        Assert.DoesNotContain("ladoF", screen);
    }

    [Fact]
    public void ASixWordSetRemovesTheSecondDie()
    {
        Phone.With("a", "b", "c", "d", "e", "f");
        // With six words dado2 is destroyed, so neither the screen nor GameObject.Find sees it.
        Assert.DoesNotContain("dado2", Host.Open("cubos"));
        Assert.Null(GameObject.Find("dado2"));
    }

    [Fact]
    public void EachDieIsThrownDownWithARandomRotation()
    {
        Phone.With(Phone.Twelve);
        string screen = Host.Open("cubos");
        // Both dice are thrown straight down at the same speed, while their random rotations
        // differ.
        Assert.Contains("velocity dado1 (0, -20, 0)", screen);
        Assert.Contains("velocity dado2 (0, -20, 0)", screen);
        Assert.NotEqual(GameObject.Find("dado1").GetComponent<Rigidbody>().rotation.eulerAngles, GameObject.Find("dado2").GetComponent<Rigidbody>().rotation.eulerAngles);
    }

    [Fact]
    public void CreadorPlacesItsPrefabAndLogsTheFirstCuboOnceItsWaitIsOver()
    {
        Phone.New();
        GameObject holder = new GameObject("creador");
        holder.transform.position = new Vector3(1, 0, 2);
        creador script = (creador)Host.Attach(holder, typeof(creador));
        script.prefab.tag = "cubos";
        // Deactivated so the only active object tagged cubos afterwards is the copy Instantiate
        // makes.
        script.prefab.SetActive(false);
        StringWriter log = new StringWriter();
        TextWriter console = Console.Out;
        // Debug.Log writes to the console, so it is captured here and restored in finally even
        // when a call throws.
        Console.SetOut(log);
        try
        {
            // StartCoroutine runs the wait to its end at once, so Start and one Update give the
            // whole log.
            holder.SendMessage("Start");
            holder.SendMessage("Update");
        }
        finally
        {
            Console.SetOut(console);
        }
        Quaternion rotation = GameObject.FindGameObjectsWithTag("cubos")[0].transform.rotation;
        Assert.Equal($"Before Waiting 5 seconds\n1,2/ {rotation.eulerAngles.x},{rotation.eulerAngles.z}\n", log.ToString());
    }

    [Fact]
    public void ResetOrAShakeWithShakeOnThrowsAgain()
    {
        Phone.With(Phone.Twelve);
        Host.Open("cubos");
        GameObject first = GameObject.Find("dado1");
        Host.Act("click dirarDados.resert");
        GameObject second = GameObject.Find("dado1");
        // The reset button throws new dice objects rather than moving the old ones.
        Assert.NotSame(first, second);

        Host.Act("shake");
        // Without the shake preference a shake changes nothing and does not vibrate.
        Assert.Same(second, GameObject.Find("dado1"));
        Assert.Equal(0, Handheld.vibrations);

        PlayerPrefs.SetString(enumData.shake, enumData.on);
        Host.Open("cubos");
        GameObject third = GameObject.Find("dado1");
        // With it on, a shake rethrows within cubos and vibrates once; only Setup resets the
        // count.
        Assert.StartsWith("scene cubos\n", Host.Act("shake"));
        Assert.NotSame(third, GameObject.Find("dado1"));
        Assert.Equal(1, Handheld.vibrations);
    }

    [Fact]
    public void OnlyTheFirstDieSoundsAndOnlyWithSoundOn()
    {
        Phone.With(Phone.Twelve);
        // The host's landing of dado1 starts the sound.
        Assert.Contains("sound floor playing", Host.Open("cubos"));
        AudioSource audio = GameObject.Find("floor").GetComponent<AudioSource>();
        audio.isPlaying = false;
        // The second die landing does not start it again.
        GameObject.Find("floor").SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find("dado2") });
        Assert.False(audio.isPlaying);

        PlayerPrefs.SetString(enumData.sound, enumData.off);
        Assert.DoesNotContain("sound floor", Host.Open("cubos"));
    }

    [Fact]
    public void TheFloorIsRedOnlyWhenThePreferenceIsRed()
    {
        Phone.New();
        // Without a colour preference the floor keeps the material BuildDice named floor.
        Assert.Contains("material floor floor", Host.Open("cubos"));
        PlayerPrefs.SetString(enumData.backgroundColor, enumData.red);
        Assert.Contains("material floor red", Host.Open("cubos"));
    }

    [Fact]
    public void TheDiceButtonsOpenTheSettingsThroughTheirLoadingScreens()
    {
        Phone.With(Phone.Twelve);
        Phone.Leads("cubos", "click dirarDados.ajustes", "ajustes");
        Phone.Leads("cubos", "click onClickNoDices", "ajustes");
        Phone.Leads("cubos", "click regresarYAjustes.ajustes", "ajustes2");
    }
}
