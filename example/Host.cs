// The example host: it does Unity's part for this game. It puts the scenes in the build list,
// makes each scene's objects wired as the Inspector would, runs the frames, and takes a player's
// typed commands, one a line:
//   click METHOD [N]   press the button that calls that public method of menu or DadGame
//   walk OBJECT        the joystick: walk the selected character onto that object
//   wait SECONDS       let the game run
//   quit
// After each command it prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class Host
{
    public const float FrameSeconds = 0.02f;
    // The button object that the scene wires to a method ("Levels 2" for one with its argument).
    public Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

    public static void Main()
    {
        Host host = new Host();
        host.Print();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            host.Command(line);
        }
    }

    /// <summary>
    /// A new game, as a new run of the program starts it: nothing saved, the scripts' statics
    /// cleared, the menu loaded.
    /// </summary>
    public Host()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Engine.quit = false;
        DadGame.stopTimer = 0;
        DadGame.offjoystick = 0;
        menu.RewardShow = false;
        SceneManager.build.Clear();
        SceneManager.AddToBuild("Menu", Menu);
        SceneManager.AddToBuild("Level2", () => Level<PlayerLevel2>("WifePoint", "MarketPoint", null, null));
        SceneManager.AddToBuild("Level3", () => Level<PlayerLevel3>("MarketPoint", "WifePoint", null, null));
        SceneManager.AddToBuild("Level4", () => Level<PlayerLevel4>("HospitalPoint", "HomePoint", null, null));
        SceneManager.AddToBuild("Level5", () => Level<PlayerLevel5>("storpoint", "homepoint", "StorePoint", "HomePoint"));
        SceneManager.AddToBuild("Level6", () => Level<PlayerLevel6>("tablepoint", "officepoint", null, null));
        SceneManager.AddToBuild("Level7", () => Level<PlayerLevel7>("storepoint", "homepoint", null, null));
        SceneManager.LoadScene(0);
        Step();
    }

    public void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds;
        if (words.Length >= 2 && words[0] == "click")
        {
            Click(words[1], words.Length > 2 ? words[2] : null);
        }
        else if (words.Length == 2 && words[0] == "walk")
        {
            Walk(words[1]);
        }
        else if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
        {
            for (int i = 0; i < Math.Round(seconds / FrameSeconds); i++)
            {
                Step();
            }
        }
        else
        {
            Console.WriteLine("commands: click METHOD [N], walk OBJECT, wait SECONDS, quit");
            return;
        }
        Print();
    }

    public void Click(string methodName, string argument)
    {
        string press = (methodName + " " + argument).Trim();
        GameObject button;
        if (buttons.TryGetValue(press, out button) && !Showing(button.name))
        {
            Console.WriteLine(button.name + " is hidden or not interactable: the press does nothing");
            return;
        }
        int value;
        object[] arguments = int.TryParse(argument, out value) ? new object[] { value } : new object[0];
        MonoBehaviour script = Object.FindObjectOfType<menu>();
        if (script == null)
        {
            script = Object.FindObjectOfType<DadGame>();
        }
        MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        if (method == null || method.GetParameters().Length != arguments.Length)
        {
            Console.WriteLine("no button here calls " + press);
            return;
        }
        method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        Step();
    }

    public void Walk(string objectName)
    {
        DadGame game = Object.FindObjectOfType<DadGame>();
        GameObject target = Find(objectName);
        int selected = PlayerPrefs.GetInt("player_value");
        if (game == null || target == null || !game.joystick_selected[selected].activeSelf)
        {
            Console.WriteLine("no joystick showing, or no " + objectName + " here: nobody walks");
            return;
        }
        GameObject player = game.player_selected[selected];
        player.transform.position = target.transform.position;
        if (target.GetComponent<Collider>() != null)
        {
            player.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
        }
        Step();
    }

    /// <summary>
    /// One frame; when it loaded a scene, one more, so that the new scene has started.
    /// </summary>
    void Step()
    {
        if (Engine.Frame(FrameSeconds))
        {
            Engine.Frame(FrameSeconds);
        }
    }

    public GameObject Find(string objectName)
    {
        return Engine.objects.Find(found => found.name == objectName);
    }

    /// <summary>
    /// Whether the object shows and, if it is a button, takes a press.
    /// </summary>
    public bool Showing(string objectName)
    {
        GameObject found = Find(objectName);
        return found != null && found.activeSelf && (found.GetComponent<Button>() == null || found.GetComponent<Button>().interactable);
    }

    public void Print()
    {
        Scene scene = SceneManager.GetActiveScene();
        List<string> showing = new List<string>();
        List<string> texts = new List<string>();
        List<string> disabled = new List<string>();
        List<string> markers = new List<string>();
        foreach (GameObject found in Engine.objects)
        {
            foreach (Component component in found.components)
            {
                if (component is bl_MiniMapItem && ((bl_MiniMapItem)component).enabled)
                {
                    markers.Add(found.name);
                }
                if (!found.activeSelf)
                {
                    continue;
                }
                if (component is Text)
                {
                    texts.Add(found.name + " \"" + ((Text)component).text + "\"");
                }
                if (component is Button && !((Button)component).interactable)
                {
                    disabled.Add(found.name);
                }
                if (component is AudioSource && ((AudioSource)component).volume == 0)
                {
                    texts.Add(found.name + " muted");
                }
                if (component is Animation)
                {
                    foreach (KeyValuePair<string, AnimationState> state in ((Animation)component).states)
                    {
                        if (state.Value.enabled)
                        {
                            texts.Add(found.name + " plays " + state.Key);
                        }
                    }
                }
            }
            if (found.activeSelf)
            {
                showing.Add(found.name);
            }
        }
        Console.WriteLine("== scene " + scene.buildIndex + " " + scene.name + (Time.timeScale == 0 ? ", time stopped" : ""));
        Console.WriteLine("showing: " + string.Join(", ", showing));
        Console.WriteLine("texts: " + string.Join(", ", texts));
        Console.WriteLine("not interactable: " + string.Join(", ", disabled));
        Console.WriteLine("minimap markers: " + string.Join(", ", markers));
        foreach (float alpha in GUI.drawn)
        {
            Console.WriteLine("fade overlay alpha " + alpha.ToString("0.00", CultureInfo.InvariantCulture));
        }
    }

    void Menu()
    {
        buttons.Clear();
        menu script = new GameObject("Menu").AddComponent<menu>();
        // Panel 3 is the loading panel.
        script.counter = new GameObject[5];
        for (int i = 0; i < script.counter.Length; i++)
        {
            script.counter[i] = new GameObject("panel" + i);
        }
        script.players = new GameObject[] { new GameObject("player0"), new GameObject("player1") };
        // The levels at build indices 2 to 6; the first level's button is always open.
        script.intractableBtn = new Button[5];
        for (int i = 0; i < script.intractableBtn.Length; i++)
        {
            script.intractableBtn[i] = Wired("Levels " + (i + 2), "level" + (i + 2)).AddComponent<Button>();
        }
        script.leftbtn = Wired("left", "leftbtn");
        script.leftbtn.SetActive(false);
        script.rightbtn = Wired("right", "rightbtn");
        script.NextLevelButton = Wired("LevelToLoading", "NextLevelButton");
        script.NextLevel = script.NextLevelButton.AddComponent<Button>();
        script.soundOn = Wired("soundonClick", "soundOn");
        script.SoundOff = Wired("soundoFFClick", "SoundOff");
        script.buy = Wired("buy500", "buy");
        script.lockbtn = new GameObject("lockbtn");
        script.not_enough_cash = new GameObject("not_enough_cash");
        script.no_vedio_availbe = new GameObject("no_vedio_availbe");
        script.sound = new AudioClip();
        script.music = new GameObject("music").AddComponent<AudioSource>();
        script.score = new GameObject("score").AddComponent<Text>();
    }

    GameObject Wired(string methodName, string objectName)
    {
        buttons[methodName] = new GameObject(objectName);
        return buttons[methodName];
    }

    /// <summary>
    /// A level scene: DadGame and its objects, the main camera with both fade overlays disabled,
    /// the errand's two points, and the errand script on both characters, whose other
    /// GameObject fields get hidden objects of the same name.
    /// </summary>
    void Level<T>(string first, string second, string firstTag, string secondTag) where T : MonoBehaviour, new()
    {
        buttons.Clear();
        DadGame game = new GameObject("DadGame").AddComponent<DadGame>();
        foreach (FieldInfo field in typeof(DadGame).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(game, new GameObject(field.Name));
            }
        }
        game.Timer = 120;
        game.TimerBar = new GameObject("TimerBar").AddComponent<Text>();
        game.scoretxt = new GameObject("scoretxt").AddComponent<Text>();
        game.player_selected = new GameObject[] { new GameObject("player0"), new GameObject("player1") };
        game.joystick_selected = new GameObject[] { new GameObject("joystick_player0"), new GameObject("joystick_player1") };
        game.soundBtn = new AudioClip();
        game.music = new GameObject("music").AddComponent<AudioSource>();

        GameObject camera = new GameObject("MainCamera");
        camera.tag = "MainCamera";
        fadescript fade = camera.AddComponent<fadescript>();
        fade.myGUITexture = new Texture2D();
        fade.enabled = false;
        fade_2 fade2 = camera.AddComponent<fade_2>();
        fade2.myGUITexture = fade.myGUITexture;
        fade2.enabled = false;

        Point(first, 5, firstTag);
        Point(second, 10, secondTag);
        AnimationClip talk = new AnimationClip();
        talk.name = "Talk";
        foreach (GameObject player in game.player_selected)
        {
            T errand = player.AddComponent<T>();
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (field.FieldType == typeof(GameObject))
                {
                    GameObject wired = Find(field.Name) ?? new GameObject(field.Name);
                    wired.SetActive(wired.GetComponent<bl_MiniMapItem>() != null);
                    field.SetValue(errand, wired);
                }
            }
            if (errand is PlayerLevel2)
            {
                player.AddComponent<Animation>();
                (errand as PlayerLevel2).Talk = talk;
            }
        }
    }

    /// <summary>
    /// A point of the errand on the x axis, with its minimap marker, and a trigger collider with
    /// the tag where the level checks one.
    /// </summary>
    void Point(string objectName, float x, string tag)
    {
        GameObject point = new GameObject(objectName);
        point.transform.position = new Vector3(x, 0, 0);
        point.AddComponent<bl_MiniMapItem>();
        if (tag != null)
        {
            point.tag = tag;
            point.AddComponent<Collider>();
        }
    }
}
