// Does the engine's part on a console: builds the scenes in code, as their scene files would hold
// them, and runs one frame for each line typed: the button or key it names, then every Update,
// then the scene that LoadScene asked for. Prints the screen after each frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameHost
{
    public string sceneName;
    public readonly List<GameObject> objects = new List<GameObject>();

    static void Main()
    {
        var host = new GameHost();
        host.LoadScene("MainMenu");
        Console.Write(host.screen());
        string line;
        while (!Application.quitting && (line = Console.ReadLine()) != null)
        {
            host.Frame(line.Trim());
            Console.Write(host.screen());
        }
        host.send("OnDestroy");
    }

    /// <summary>
    /// Builds the scene and starts its behaviours, after OnDestroy on the old ones; a scene that
    /// this build doesn't hold is reported and the current one stays.
    /// </summary>
    public void LoadScene(string name)
    {
        Action build = name == "MainMenu" ? buildMainMenu : name == "InAppPurchase" ? buildInAppPurchase : null;
        if (build == null)
        {
            Console.WriteLine("Scene " + name + " is not in this build; " + sceneName + " stays.");
            return;
        }
        send("OnDestroy");
        objects.Clear();
        sceneName = name;
        build();
        send("Start");
    }

    /// <summary>One frame: a button's method or the Escape key, every Update, then a scene change.</summary>
    public void Frame(string line)
    {
        Input.frameKey = line == "Escape" ? KeyCode.Escape : null;
        if (Input.frameKey == null)
        {
            var clicked = behaviours().Select(b => (behaviour: b, method: b.GetType().GetMethod(line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null)))
                .Where(c => c.method != null).ToList();
            if (clicked.Count == 0)
                Console.WriteLine("Nothing in " + sceneName + " is called " + line + ".");
            foreach (var c in clicked)
                c.method.Invoke(c.behaviour, null);
        }
        send("Update");
        Input.frameKey = null;
        string next = SceneManager.requested;
        SceneManager.requested = null;
        if (next != null)
            LoadScene(next);
    }

    IEnumerable<MonoBehaviour> behaviours()
    {
        return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
    }

    /// <summary>Calls the engine's message, such as Start, on each behaviour that has it.</summary>
    public void send(string message)
    {
        foreach (MonoBehaviour behaviour in behaviours())
            behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(behaviour, null);
    }

    /// <summary>What a player sees: each object, its canvas or button enabled or not, its text, its sprite.</summary>
    public string screen()
    {
        var text = new StringBuilder("== " + sceneName + ", " + Screen.orientation + ", time scale " + Time.timeScale + ", volume " + AudioListener.volume + "\n");
        foreach (GameObject o in objects)
        {
            text.Append("   " + o.name + (o.activeSelf ? "" : " (inactive)"));
            foreach (Component c in o.GetComponents<Component>())
            {
                if (c is Canvas || c is Button)
                    text.Append(", " + c.GetType().Name + (((Behaviour)c).enabled ? " enabled" : " disabled"));
                else if (c is Text)
                    text.Append(", text \"" + ((Text)c).text + "\"");
                else if (c is Image)
                    text.Append(", sprite " + (((Image)c).sprite == null ? "none" : ((Image)c).sprite.name));
            }
            text.Append('\n');
        }
        return text.ToString();
    }

    GameObject add(string name)
    {
        var o = new GameObject(name);
        objects.Add(o);
        return o;
    }

    void buildMainMenu()
    {
        GameObject holder = add("MainMenu");
        holder.AddComponent<AudioSource>().clip = new AudioClip { name = "menu music" };
        mainmenu menu = holder.AddComponent<mainmenu>();
        menu.sound_touch = new AudioClip { name = "touch" };
        menu.exitwind = add("exitwind").AddComponent<Canvas>();
        menu.ratewind = add("ratewind").AddComponent<Canvas>();
        menu.playbtn = add("playbtn").AddComponent<Button>();
        menu.morebtn = add("morebtn").AddComponent<Button>();
        menu.ratebtn = add("ratebtn").AddComponent<Button>();
        menu.exitbtn = add("exitbtn").AddComponent<Button>();
        menu.volumeBtn = add("volumeBtn").AddComponent<Button>();
        menu.volumeBtn.gameObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("on");
        add("sharebtn").AddComponent<Button>().gameObject.AddComponent<sharetext>();
    }

    void buildInAppPurchase()
    {
        GameObject holder = add("InAppPurchase");
        holder.AddComponent<AudioSource>();
        inappurchase picker = holder.AddComponent<inappurchase>();
        picker.sound_touch = new AudioClip { name = "touch" };
        picker.bikes = Enumerable.Range(0, 4).Select(i => add("vehicle" + i)).ToArray();
        picker.score = add("score").AddComponent<Text>();
        picker.carprice = add("carprice").AddComponent<Text>();
        picker.maincanvas = add("maincanvas").AddComponent<Canvas>();
        picker.buycar = add("buycar").AddComponent<Canvas>();
        picker.notEnoughscr = add("notEnoughscr").AddComponent<Canvas>();
        picker.buy = add("buy").AddComponent<Button>();
        picker.play = add("play").AddComponent<Button>();
    }
}
