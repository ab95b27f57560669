using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Starts at Intro, then takes the player's input, a command a line: press NAME (a button), tap
/// NAME (a touch on a card or item) and wait SECONDS, printing the screen after each.
/// </summary>
public static class Host
{
    public const float Frame = 1f / 64;

    public static void Main()
    {
        PlayerPrefs.Open("PlayerPrefs.txt");
        Start();
        Console.Write(Show());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            string error = Command(line.Trim());
            if (error != null)
                Console.WriteLine(error);
            Console.Write(Show());
        }
    }

    /// <summary>
    /// Runs frames from Intro until GameScene is loaded and started.
    /// </summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("Intro");
        do
            Engine.Step(Frame);
        while (GameObject.Find("GameManager") == null);
        Engine.Step(Frame);
    }

    /// <summary>
    /// Gives null when done, else what went wrong.
    /// </summary>
    public static string Command(string line)
    {
        string[] parts = line.Split(' ', 2);
        string argument = parts.Length > 1 ? parts[1] : "";
        float seconds;
        switch (parts[0])
        {
            case "press":
                return Press(argument) ? null : "no button " + argument;
            case "tap":
                return Tap(argument) ? null : "no object " + argument;
            case "wait":
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    return "not a number of seconds: " + argument;
                Wait(seconds);
                return null;
        }
        return "unknown command: " + line;
    }

    /// <summary>
    /// A button calls the public method of that name on the scene's script that has it.
    /// </summary>
    public static bool Press(string name)
    {
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(script, null);
                Engine.Step(Frame);
                return true;
            }
        }
        return false;
    }

    public static bool Tap(string name)
    {
        GameObject target = GameObject.Find(name) ?? GameObject.Find(name + "(Clone)");
        if (target == null)
            return false;
        Engine.Tap(target);
        Engine.Step(Frame);
        return true;
    }

    public static void Wait(float seconds)
    {
        for (int frames = (int)Math.Round(seconds / Frame); frames > 0; frames--)
            Engine.Step(Frame);
    }

    /// <summary>
    /// Each active panel with its active texts and images, then each card or item on screen with its height.
    /// </summary>
    public static string Show()
    {
        StringBuilder screen = new StringBuilder();
        foreach (Transform panel in GameObject.Find("GuiManager").transform)
            if (panel.gameObject.activeSelf)
            {
                screen.AppendLine("[" + panel.gameObject.name + "]");
                Describe(panel, screen);
            }
        foreach (Object_Move card in UnityEngine.Object.FindObjectsOfType<Object_Move>())
            screen.AppendLine(Rising(card));
        foreach (ItemsManager item in UnityEngine.Object.FindObjectsOfType<ItemsManager>())
            screen.AppendLine(Rising(item));
        return screen.ToString();
    }

    static void Describe(Transform parent, StringBuilder screen)
    {
        foreach (Transform child in parent)
        {
            if (!child.gameObject.activeSelf)
                continue;
            Text text = child.GetComponent<Text>();
            Image image = child.GetComponent<Image>();
            if (text != null)
                screen.AppendLine("  " + child.gameObject.name + ": " + text.text);
            if (image != null)
                screen.AppendLine("  " + child.gameObject.name + ": " + (image.sprite == null ? "-" : image.sprite.name));
            Describe(child, screen);
        }
    }

    static string Rising(Component rising)
    {
        return rising.gameObject.name + " at " + rising.transform.position.y.ToString("0.00", CultureInfo.InvariantCulture);
    }
}
