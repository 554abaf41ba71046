// Plays the Unity engine's part for the game's scripts: it builds what each scene's scripts look
// up, runs Awake, Start and Update, delivers taps, typing, the back key and shakes, and prints
// what the screen shows. The scenes and art themselves are not part of the project.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The build list, index 0 first; Setup hands it to Application.levels so LoadLevel by number
    /// resolves here, and Program opens index 0.
    /// </summary>
    public static readonly string[] Scenes = { "cubos", "loadingCubos", "loadingAjustes", "ajustes", "loadingFillDice", "FillDices", "loadingAjustes2", "ajustes2", "creditos" };
    /// <summary>
    /// Parallel to Scenes by index: the script each scene's object gets in LoadAsked; the cubos
    /// entry is null because BuildDice builds that scene instead.
    /// </summary>
    static readonly Type[] Scripts = { null, typeof(LoadingToCubos), typeof(LoadingToAjustes), typeof(Ajustes), typeof(loadingToFillDice), typeof(FillDices), typeof(loadingAjustes2), typeof(ajustes2), typeof(creditos) };
    /// <summary>
    /// Panels that start closed: after every load each one found is deactivated, which also hides
    /// what Parents put under it; scenes without them are skipped.
    /// </summary>
    static readonly string[] Hidden = { "WordsBuilder.panel", "Ajustes.panel", "FillDices.panelName" };
    /// <summary>
    /// Child name to parent name, both in the "Script.field" form Attach gives, filled once by the
    /// static constructor through Hold.
    /// </summary>
    static readonly Dictionary<string, string> Parents = new Dictionary<string, string>();
    /// <summary>
    /// Run puts the acceleration back to Resting after each frame, so a shake set by Act is seen
    /// for one frame only.
    /// </summary>
    static readonly Vector3 Resting = new Vector3(0, 0, -1), Shaken = new Vector3(3, 0, -1);
    static string scene;

    static Host()
    {
        Hold("WordsBuilder.panel", "warning ok");
        Hold("Ajustes.panel", "ok cancel questionSure");
        Hold("Ajustes.GOWords1", "words1 textButton1 image1");
        Hold("Ajustes.GOWords2", "words2 textButton2 image2");
        Hold("Ajustes.GOWords3", "words3 textbutton3 image3");
        Hold("Ajustes.GOWords4", "words4 textButton4 image4");
        Hold("FillDices.panelName", "ok cancel inputFieldName nameText");
        for (int i = 7; i <= 12; i++)
        {
            Hold("FillDices.goWord" + i, "word" + i);
        }
        Hold("FillDices.add", "addButton");
        Hold("FillDices.remove", "removeButton");
    }

    /// <summary>
    /// The script name comes from before the dot of parent, so Hold("Ajustes.GOWords1", "words1
    /// textButton1 image1") maps Ajustes.words1, Ajustes.textButton1 and Ajustes.image1 to
    /// Ajustes.GOWords1.
    /// </summary>
    static void Hold(string parent, string children)
    {
        foreach (string child in children.Split(' '))
        {
            Parents[parent.Split('.')[0] + "." + child] = parent;
        }
    }

    /// <summary>
    /// A phone running Android with the given data folder and the machine's language; no scene yet.
    /// </summary>
    public static void Setup(string dataFolder)
    {
        Directory.CreateDirectory(dataFolder);
        // Drops every object of a previous run, kept ones included, so each Setup starts with an
        // empty scene.
        SceneManager.objects.Clear();
        Application.levels = Scenes;
        Application.loadingLevel = null;
        Application.streamProgress.Clear();
        Application.platform = RuntimePlatform.Android;
        Application.persistentDataPath = dataFolder;
        // Spanish when the machine's culture language is "es", English for any other.
        Application.systemLanguage = CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English;
        UnityEngine.Screen.width = 1080;
        Input.acceleration = Resting;
        Input.keyDown = KeyCode.None;
        Handheld.vibrations = 0;
    }

    public static string Open(string name)
    {
        // LoadLevel only records the request; Run does the loading, so objects kept by
        // DontDestroyOnLoad survive an Open.
        Application.LoadLevel(name);
        Run();
        return Show();
    }

    /// <summary>
    /// One player's action: "click NAME", "type NAME TEXT", "back" or "shake"; answers the screen.
    /// </summary>
    public static string Act(string line)
    {
        // At most three parts, so typed text keeps its spaces: "type X hello world" gives X and
        // "hello world".
        string[] words = line.Split(' ', 3);
        // Only an active object can be acted on, the first created winning among equal names;
        // "back" and "shake" leave target null.
        GameObject target = words.Length > 1 ? SceneManager.objects.FirstOrDefault(obj => obj.name == words[1] && obj.activeInHierarchy) : null;
        Button button = target?.GetComponent<Button>();
        InputField input = target?.GetComponent<InputField>();
        // A tap needs a Button whose Image is enabled, so a button shown as off does nothing.
        if (words[0] == "click" && button != null && button.image.enabled)
        {
            button.onClick.Invoke();
        }
        else if (words[0] == "type" && input != null)
        {
            // "type NAME" with no text clears the field.
            input.text = words.Length > 2 ? words[2] : "";
        }
        else if (line == "back")
        {
            Input.keyDown = KeyCode.Escape;
        }
        else if (line == "shake")
        {
            Input.acceleration = Shaken;
        }
        else
        {
            // An unknown action, or a name matching no tappable or typeable object, runs no frame
            // and changes nothing.
            return "nothing shown answers: " + line + "\n";
        }
        Run();
        return Show();
    }

    /// <summary>
    /// Loads the scene a tap asked for, then runs frames until a frame loads none.
    /// </summary>
    static void Run()
    {
        // A load asked by a tap is done before the frame, so the new scene's objects take part in
        // it.
        LoadAsked();
        do
        {
            // A copy, since Update may create or destroy objects; objects added during the frame
            // wait for the next one.
            foreach (GameObject obj in SceneManager.objects.ToArray())
            {
                if (obj.activeInHierarchy)
                {
                    obj.SendMessage("Update");
                }
            }
            Input.keyDown = KeyCode.None;
            Input.acceleration = Resting;
        } while (LoadAsked());
    }

    static bool LoadAsked()
    {
        if (Application.loadingLevel == null)
        {
            return false;
        }
        scene = Application.loadingLevel;
        // Cleared before Awake and Start run, so a load they ask for is caught by Run's next
        // check.
        Application.loadingLevel = null;
        SceneManager.Unload();
        // Everything still here survived Unload; only objects created from now on get Awake and
        // Start below.
        List<GameObject> kept = SceneManager.objects.ToList();
        if (scene == "ajustes")
        {
            new GameObject("estados").AddComponent<ManagerEstados>();
        }
        if (scene == "cubos")
        {
            BuildDice();
        }
        else
        {
            // Every other scene gets its script from Scripts on an object named after the scene,
            // e.g. "ajustes2" at index 7 gets ajustes2.
            Attach(new GameObject(scene), Scripts[Array.IndexOf(Scenes, scene)]);
        }
        // Parenting waits until all objects exist, since a child may be made before its parent;
        // Named also finds inactive parents.
        foreach (GameObject obj in SceneManager.objects.ToArray())
        {
            if (Parents.TryGetValue(obj.name, out string parent))
            {
                obj.transform.parent = Named(parent).transform;
            }
        }
        // After parenting, so a panel's children close with it, and before Awake, so the scripts
        // start with the panel closed.
        foreach (string panel in Hidden)
        {
            Named(panel)?.SetActive(false);
        }
        GameObject[] loaded = SceneManager.objects.Except(kept).ToArray();
        foreach (GameObject obj in loaded)
        {
            // Every new object gets Awake before any gets Start.
            obj.SendMessage("Awake");
        }
        foreach (GameObject obj in loaded)
        {
            obj.SendMessage("Start");
        }
        // Stands in for the physics: each active die lands on the floor once, dado1 before dado2
        // in creation order.
        if (scene == "cubos")
        {
            foreach (GameObject die in GameObject.FindGameObjectsWithTag("dado"))
            {
                Named("floor").SendMessage("OnCollisionEnter", new Collision { gameObject = die });
            }
        }
        return true;
    }

    static void BuildDice()
    {
        // Each face holds 1+2+…+8 = 36 letter objects, so each die carries 216 MeshFilters for the
        // scripts to fill.
        foreach (string name in new[] { "dado1", "dado2" })
        {
            GameObject die = new GameObject(name) { tag = "dado" };
            die.AddComponent<Rigidbody>();
            die.AddComponent<move>();
            foreach (char side in "ABCDEF")
            {
                GameObject face = Child(die, "lado" + side);
                for (int count = 1; count <= 8; count++)
                {
                    GameObject word = Child(face, count == 1 ? "word1Letter" : "word" + count + "Letters");
                    for (int letter = 1; letter <= count; letter++)
                    {
                        Child(word, letter + "letter").AddComponent<MeshFilter>();
                    }
                }
            }
        }
        GameObject floor = new GameObject("floor");
        floor.AddComponent<MeshRenderer>().material = new Material { name = "floor" };
        floor.AddComponent<AudioSource>();
        // The floor exists before the cubos scripts are attached, so a GameObject field of theirs
        // named floor gets it through GameObject.Find.
        Attach(floor, typeof(changeColorFloor));
        Attach(floor, typeof(au));
        GameObject game = new GameObject("cubos");
        foreach (Type script in new[] { typeof(manager), typeof(WordsBuilder), typeof(dirarDados), typeof(regresarYAjustes) })
        {
            Attach(game, script);
        }
        // Make gives the Button an Image, so Act can tap it; its listener is wired here since no
        // scene wires it.
        Button noDices = (Button)Make(typeof(Button), "onClickNoDices", null);
        noDices.onClick.AddListener(noDices.gameObject.AddComponent<onClickNoDices>().changeScreen);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    /// <summary>
    /// Unlike GameObject.Find this also matches inactive objects, which the closed panels need;
    /// null when none matches.
    /// </summary>
    static GameObject Named(string name)
    {
        return SceneManager.objects.FirstOrDefault(obj => obj.name == name);
    }

    /// <summary>
    /// Adds the script and fills each public field of an engine type, as a scene would: a field named
    /// after an object already there gets that object, any other a fresh one named "script.field".
    /// </summary>
    public static Component Attach(GameObject holder, Type type)
    {
        Component script = holder.AddComponent(type);
        foreach (FieldInfo field in type.GetFields().Where(field => typeof(UnityEngine.Object).IsAssignableFrom(field.FieldType)))
        {
            // A GameObject field first takes an active object named as the field (a "parent/child"
            // path works too); otherwise Make creates one, e.g. a field panel on Ajustes becomes
            // Ajustes.panel, the name Hidden and Parents use.
            field.SetValue(script, (field.FieldType == typeof(GameObject) ? GameObject.Find(field.Name) : null) ?? Make(field.FieldType, type.Name + "." + field.Name, field.Name));
        }
        return script;
    }

    static object Make(Type type, string name, string asset)
    {
        // Assets such as Sprite, Mesh or Material are made on their own and named after the field,
        // which is the name Show prints.
        if (type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
        {
            UnityEngine.Object made = (UnityEngine.Object)Activator.CreateInstance(type);
            made.name = asset;
            return made;
        }
        GameObject obj = new GameObject(name);
        if (type == typeof(GameObject))
        {
            return obj;
        }
        if (type == typeof(Button))
        {
            // Button.image reads this Image, which Act checks before a tap.
            obj.AddComponent<Image>();
        }
        if (type == typeof(InputField))
        {
            // The child Text gives Show the input's font size; Show skips its own line because its
            // parent holds the InputField.
            Child(obj, name + ".text").AddComponent<Text>();
        }
        return obj.AddComponent(type);
    }

    /// <summary>
    /// The scene's name, then a line for each shown text, input, image, letter, floor, sound and die.
    /// </summary>
    public static string Show()
    {
        // Lines follow creation order; inactive objects and those under inactive parents are left
        // out.
        StringBuilder screen = new StringBuilder("scene " + scene + "\n");
        foreach (GameObject obj in SceneManager.objects.Where(obj => obj.activeInHierarchy))
        {
            if (obj.GetComponent<InputField>() is InputField input)
            {
                screen.Append($"input {obj.name} \"{input.text}\" {obj.GetComponentInChildren<Text>().fontSize}\n");
            }
            else if (obj.GetComponent<Text>() is Text text && obj.transform.parent?.gameObject.GetComponent<InputField>() == null)
            {
                screen.Append($"text {obj.name} \"{text.text}\" {text.fontSize}\n");
            }
            // An enabled Image without a sprite prints nothing; a disabled one prints off.
            if (obj.GetComponent<Image>() is Image image && (!image.enabled || image.sprite != null))
            {
                screen.Append($"image {obj.name} {(image.enabled ? image.sprite.name : "off")}\n");
            }
            if (obj.GetComponent<MeshFilter>()?.mesh is Mesh mesh)
            {
                // Only BuildDice's letter objects carry a MeshFilter, so the path reads
                // die/face/word/letter, e.g. dado1/ladoA/word3Letters/3letter.
                Transform face = obj.transform.parent;
                screen.Append($"mesh {face.parent.parent.gameObject.name}/{face.parent.gameObject.name}/{face.gameObject.name}/{obj.name} {mesh.name}\n");
            }
            if (obj.GetComponent<MeshRenderer>() is MeshRenderer floor)
            {
                screen.Append($"material {obj.name} {floor.material.name}\n");
            }
            if (obj.GetComponent<AudioSource>() is AudioSource { isPlaying: true })
            {
                screen.Append($"sound {obj.name} playing\n");
            }
            if (obj.GetComponent<Rigidbody>() is Rigidbody body)
            {
                // Vector3 prints with the invariant culture, e.g. (0, -20, 0).
                screen.Append($"velocity {obj.name} {body.velocity}\n");
            }
        }
        return screen.ToString();
    }
}
