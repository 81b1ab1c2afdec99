using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Atlas;
using DiscoDave;
using FENBENOR;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One run of the game: a fresh world with the scene built, driven by the commands of the host
/// table (README). Tests drive it too.
/// </summary>
public class HostSession
{
    public const float FrameTime = 1f / 60;

    /// <summary>
    /// Time given to a move or a swipe: one jump of the character (0.6 s), so the move lands.
    /// </summary>
    public const float MoveTime = 0.6f;

    const string Usage = "commands: left|right|up|down, swipe DIR, drag DX, tap NAME [ARG], back, wait SECONDS, key K, suspend, resume, show, quit";

    public ScreenStack Stack => AtlasExtensions.Resolve<ScreenStack>();

    public ScreenData Top => Stack.Top();

    /// <summary>
    /// Resets the engine (PlayerPrefs from prefsPath, null for the default file), builds the scene
    /// (Main's Awake) and runs the first frame (Start).
    /// </summary>
    public static HostSession Start(BuildConfigType config, string prefsPath = null)
    {
        EngineHost.Reset(prefsPath);
        SceneBuilder.Build(config);
        var session = new HostSession();
        EngineHost.Frame(FrameTime);
        return session;
    }

    /// <summary>
    /// Runs one command, prints and returns what it shows: the top screen, after the visible
    /// texts for "show", or the usage line for an unknown command.
    /// </summary>
    public string Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1] : null;
        string shown = string.Empty;
        switch (words.Length == 0 ? string.Empty : words[0])
        {
            case "left": Key(KeyCode.LeftArrow, MoveTime); break;
            case "right": Key(KeyCode.RightArrow, MoveTime); break;
            case "up": Key(KeyCode.UpArrow, MoveTime); break;
            case "down": Key(KeyCode.DownArrow, MoveTime); break;
            case "swipe" when Direction(arg) != Vector3.zero: Drag(Direction(arg) * Screen.dpi * 0.5f); break;
            case "drag" when Number(arg, out float dx): Drag(new Vector3(dx, 0, 0)); break;
            case "tap" when arg != null: shown = Tap(arg, words.Length > 2 ? words[2] : null); break;
            case "back": Key(KeyCode.Escape, FrameTime); break;
            case "wait" when Number(arg, out float seconds): Wait(seconds); break;
            case "key" when Enum.TryParse(arg, true, out KeyCode key): Key(key, FrameTime); break;
            case "suspend": EngineHost.Focus(false); EngineHost.Pause(true); break;
            case "resume": EngineHost.Pause(false); EngineHost.Focus(true); Wait(FrameTime); break;
            case "show": shown = Show(); break;
            case "quit": Application.Quit(); break;
            default: return Print(Usage);
        }
        return Print(shown + "top: " + Top.Id);
    }

    /// <summary>
    /// The texts of the visible screens (the 3D scene first), one screen a line: name="text" for
    /// each shown Text, named after its button when it is a button's label; then what tap takes.
    /// </summary>
    public string Show()
    {
        var text = new StringBuilder();
        var screens = Stack.Screens().OfType<MonoBehaviour>().Select(s => s.gameObject).Prepend(GameObject.Find("Scene"));
        foreach (var screen in screens.Where(s => s != null && s.activeInHierarchy))
        {
            text.Append(screen.name + ":");
            foreach (var label in screen.GetComponentsInChildren<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
            {
                var parent = label.transform.parent;
                string name = parent != null && parent.GetComponent<Button>() != null ? parent.name : label.name;
                text.Append(" " + name + "=\"" + label.text.Replace("\n", " ") + "\"");
            }
            text.AppendLine();
        }
        return text.Append(Taps()).ToString();
    }

    /// <summary>
    /// Runs frames at 60 per second until the time has passed or the game quit.
    /// </summary>
    public void Wait(float seconds)
    {
        for (int i = Math.Max(1, (int)Math.Round(seconds / FrameTime)); i > 0 && !EngineHost.QuitRequested; i--)
        {
            EngineHost.Frame(FrameTime);
        }
    }

    void Key(KeyCode key, float seconds)
    {
        EngineHost.PressKey(key);
        Wait(seconds);
    }

    /// <summary>
    /// A mouse drag from the middle of the screen over ten frames, released, then MoveTime for
    /// the move to land or the scroll to settle.
    /// </summary>
    void Drag(Vector3 delta)
    {
        var from = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        for (int i = 0; i <= 10; i++)
        {
            EngineHost.SetMouse(true, from + delta * (i / 10f));
            EngineHost.Frame(FrameTime);
        }
        EngineHost.SetMouse(false, from + delta);
        Wait(MoveTime);
    }

    /// <summary>
    /// A UI press on the top screen: its Button field NAME or the handler wired to one, when such
    /// a button is shown and interactable, else its public handler NAME (with ARG when it takes a
    /// string) that no button stands for.
    /// </summary>
    string Tap(string name, string arg)
    {
        object screen = Top.Screen;
        var wired = SceneBuilder.Buttons(screen).Where(b => b.Field == name || b.Handler == name).ToArray();
        var button = wired.Select(b => b.Button).FirstOrDefault(Pressable);
        var method = Handlers(screen).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == (arg == null ? 0 : 1));
        if (button != null)
        {
            button.onClick.Invoke();
        }
        else if (wired.Length == 0 && method != null)
        {
            method.Invoke(screen, arg == null ? null : new object[] { arg });
        }
        else
        {
            return "nothing to tap: " + name + Environment.NewLine;
        }
        Wait(FrameTime);
        return string.Empty;
    }

    /// <summary>
    /// What tap takes on the top screen now: its shown buttons (with their handlers), then the
    /// handlers that no button stands for.
    /// </summary>
    string Taps()
    {
        object screen = Top.Screen;
        var buttons = SceneBuilder.Buttons(screen).Where(b => Pressable(b.Button)).Select(b => b.Handler == null ? b.Field : b.Field + " (" + b.Handler + ")");
        var handlers = Handlers(screen).Select(m => m.GetParameters().Length == 0 ? m.Name : m.Name + " CODE");
        return "tap: " + string.Join(", ", buttons.Concat(handlers)) + Environment.NewLine;
    }

    static bool Pressable(Button button)
    {
        return button.interactable && button.gameObject.activeInHierarchy;
    }

    /// <summary>
    /// The public handlers (...Handler, ChangeLanguage) that no button of the screen stands for.
    /// </summary>
    static IEnumerable<MethodInfo> Handlers(object screen)
    {
        var wired = SceneBuilder.Buttons(screen).Select(b => b.Handler).Concat(SceneBuilder.Unwired).ToArray();
        return screen.GetType().GetMethods()
            .Where(m => m.Name.EndsWith("Handler") || m.Name == "ChangeLanguage")
            .Where(m => !wired.Contains(m.Name));
    }

    static Vector3 Direction(string name)
    {
        switch (name)
        {
            case "left": return Vector3.left;
            case "right": return Vector3.right;
            case "up": return Vector3.up;
            case "down": return Vector3.down;
            default: return Vector3.zero;
        }
    }

    static bool Number(string text, out float value)
    {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    static string Print(string text)
    {
        Console.WriteLine(text);
        return text;
    }
}
