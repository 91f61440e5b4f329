/*
 * Lets a player drive the game as text: each input line becomes engine input, a button press, a
 * moved player or a report, followed by frames. Main hands Scenes.Build to Engine.Start, whose
 * closing frame opens scene 0; GameManager's Awake there asks for scene 1 before that frame ends,
 * so the main menu is already open when the first line is read.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the host: starts the game, then reads the player's commands, one a line, and runs a frame
/// of 1/60 s after each (wait runs as many as its seconds take).
/// </summary>
public static class Program
{
    /// <summary>
    /// One frame of simulated time; wait runs frames while their count is below seconds / frame, so
    /// wait 0.02 (1.2 frames) runs two.
    /// </summary>
    const float frame = 1 / 60f;
    static readonly string[] prefs = { "Level", "unlockLevel", "TotalEarning", "FirstTime", "SelectedCar", "MobileControll", "TiltCont", "Steeringcont" };

    public static void Main()
    {
        Engine.Start(Scenes.Build);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
            {
                // An unknown verb, a missing argument, a non-integer click argument or an unknown
                // key or phase name ends up here and only prints usage; any other exception still
                // ends the program.
                Console.WriteLine("commands: click METHOD [ARG], key NAME, touch PHASE X Y, move X Y Z, wait SECONDS, status");
            }
        }
    }

    static void Run(string[] words)
    {
        if (words.Length == 0)
        {
            return;
        }
        // Each word after the verb as a number in invariant culture, with 0 for a word that
        // doesn't parse, so touch Began 5 7 gives {0, 5, 7}.
        var numbers = words.Skip(1).Select(word => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : 0).ToArray();
        switch (words[0])
        {
            case "click":
                Click(words[1], words.Skip(2).Select(int.Parse).Cast<object>().ToArray());
                break;
            case "key":
                // Input set here lasts one frame: Engine.Frame clears touches and pressed keys
                // after Update.
                Input.pressedKeys.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "touch":
                Input.touches = new[] { new Touch { phase = Enum.Parse<TouchPhase>(words[1]), position = new Vector2(numbers[1], numbers[2]) } };
                break;
            case "move":
                GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(numbers[0], numbers[1], numbers[2]);
                break;
            case "wait":
                for (int i = 0; i < numbers[0] / frame && !Engine.quit; i++)
                {
                    Engine.Frame(frame);
                }
                // wait and status skip the single frame below, so status never advances time.
                return;
            case "status":
                Status();
                return;
            default:
                throw new FormatException();
        }
        Engine.Frame(frame);
    }

    /// <summary>
    /// A button press: calls the public method on the open scene's script that has it; a locked
    /// level's button can't be pressed.
    /// </summary>
    static void Click(string method, object[] args)
    {
        foreach (var script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            var m = script.GetType().GetMethod(method);
            // Only a method the script's own class declares matches, so inherited methods such as
            // Invoke are never clicked; the first active script that has it wins.
            if (m != null && m.DeclaringType == script.GetType())
            {
                // Only a LevelSelection method with an argument is checked: the argument maps to
                // levels[number - 3], so 5 tests levels[2], and a number outside 3 to 14 throws
                // IndexOutOfRangeException, which Main reports as usage.
                if (script is LevelSelection selection && args.Length > 0 && !selection.levels[(int)args[0] - 3].interactable)
                {
                    Console.WriteLine("that level is locked");
                    return;
                }
                m.Invoke(script, args);
                return;
            }
        }
        Console.WriteLine("no button " + method + " in this scene");
    }

    static void Status()
    {
        Console.WriteLine("scene: " + Scenes.names[Application.loadedLevel]);
        foreach (var ui in UnityEngine.Object.FindObjectsOfType<InGameUI>())
        {
            Console.WriteLine("score: " + ui.LevelScore.text + ", time: " + ui.TimeRemaining.text);
        }
        // A dialog counts as open while its Animator's Exit bool is true; Animators on inactive
        // objects aren't listed.
        var dialogs = UnityEngine.Object.FindObjectsOfType<Animator>().Where(dialog => dialog.GetBool("Exit"));
        Console.WriteLine("dialogs: " + string.Join(", ", dialogs.Select(dialog => dialog.gameObject.name)));
        Console.WriteLine("prefs: " + string.Join(", ", prefs.Select(key => key + "=" + PlayerPrefs.GetInt(key))));
    }
}
