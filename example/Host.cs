// The host: does Unity's part for the game's scripts. It opens a scene, runs frames of 0.02 s and
// turns typed commands into a player's touches and keys; standard output is its screen.
using System;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
    const float FrameTime = 0.02f;
    public static TextWriter Screen = Console.Out;
    const string Usage = "Commands: click NAME, press NAME, release NAME, wait SECONDS, key AXIS VALUE, select NAME VALUE, show";

    public static void Main(string[] args)
    {
        // The invariant culture makes "wait 0.5" parse and positions print with a dot, whatever
        // the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Open(args.Length > 0 ? args[0] : null);
        for (string line; (line = Console.ReadLine()) != null;)
        {
            try
            {
                Command(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                // Only a missing word or a bad number lands here; any other exception ends the
                // host.
                Screen.WriteLine(Usage);
            }
        }
    }

    /// <summary>Opens scene 0, or the scene named, and runs its first frame.</summary>
    public static void Open(string scene)
    {
        Scenes.Register();
        Engine.Reset();
        // FindIndex gives -1 for a missing or unknown name, so scene 0 opens.
        Engine.Load(Math.Max(0, Engine.scenes.FindIndex(s => s.name == scene)));
        Settle();
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            case "show":
                Show();
                return;
            case "wait":
                // One frame per 0.02 s, rounded: "wait 1" runs 50 frames and "wait 0.01" runs
                // none.
                for (int i = (int)Math.Round(float.Parse(words[1]) / FrameTime); i > 0; i--) Frame();
                return;
            case "key":
                // The axis keeps this value until the next key command.
                Input.axes[words[1]] = float.Parse(words[2]);
                Frame();
                return;
        }
        // Only active objects in the scene are found, so a hidden button reports no object.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        if (target == null)
        {
            Screen.WriteLine(words.Length > 1 ? $"No active object named {words[1]}" : Usage);
            return;
        }
        EventTriggerType touch = words[0] == "press" ? EventTriggerType.PointerDown : EventTriggerType.PointerUp;
        if (words[0] == "click") target.GetComponent<Button>()?.onClick.Invoke();
        else if (words[0] == "press" || words[0] == "release")
            target.GetComponent<EventTrigger>()?.triggers.Find(e => e.eventID == touch)?.callback.Invoke(new BaseEventData());
        else if (words[0] == "select" && target.GetComponent<TMP_Dropdown>() is TMP_Dropdown dropdown) dropdown.value = int.Parse(words[2]);
        else Screen.WriteLine($"Cannot {words[0]} {words[1]}");
        // Every object command advances one frame, even one that did nothing, so its effects show
        // before the next command.
        Frame();
    }

    static void Frame()
    {
        Engine.Frame(FrameTime);
        Settle();
    }

    /// <summary>Names each scene that loads and runs its first frame.</summary>
    static void Settle()
    {
        // This repeats while a load is pending, so a scene loaded during a first frame is named
        // and run too.
        while (Engine.loaded)
        {
            Screen.WriteLine($"== {Engine.sceneName} ==");
            Engine.Frame(FrameTime);
        }
    }

    static void Show()
    {
        Screen.WriteLine(Engine.sceneName);
        foreach (GameObject root in Engine.Roots()) Show(root.transform, "  ");
    }

    static void Show(Transform transform, string indent)
    {
        // An inactive object hides its whole subtree.
        if (!transform.gameObject.activeSelf) return;
        // A Text is preferred over a TextMeshProUGUI. Newlines are flattened below so each object
        // keeps to one line.
        string text = transform.GetComponent<Text>()?.text ?? transform.GetComponent<TextMeshProUGUI>()?.text;
        Screen.WriteLine($"{indent}{transform.gameObject.name} ({transform.position.x:0.0}, {transform.position.y:0.0})"
            + (text == null ? "" : ": " + text.Replace("\n", " ")));
        for (int i = 0; i < transform.childCount; i++) Show(transform.GetChild(i), indent + "  ");
    }
}
