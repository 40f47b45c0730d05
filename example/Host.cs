// The host's input: one command a line, each followed by a frame of the game.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    public const string Help = "commands: screen | click TEXT | click X Y | type TEXT | wait SECONDS | activate SCREEN"
        + " | score TOTAL | send OBJECT METHOD [ARG] | level new|delete|load N|reload|swap A B|list";

    public static void Run(string line)
    {
        // Only the first space splits: "click Register & Submit" gives command "click" and rest
        // "Register & Submit", so texts with spaces reach Click whole.
        string[] words = line.Trim().Split(' ', 2);
        string rest = words.Length > 1 ? words[1] : string.Empty;
        try
        {
            switch (words[0])
            {
                case "screen":
                    // A frame runs first so Drawn holds what this very pass drew.
                    Engine.Frame();
                    foreach (GUI.Drawn drawn in Engine.Drawn)
                    {
                        string state = drawn.Kind == "Toggle" ? (drawn.On ? " [x]" : " [ ]") : string.Empty;
                        Rect r = drawn.Rect;
                        // Newlines in a control's text become " | " to keep one control a line.
                        Console.WriteLine($"{drawn.Kind}{state} \"{drawn.Text?.Replace("\n", " | ")}\" at {r.x} {r.y} {r.width} {r.height}");
                    }
                    break;
                case "click":
                    Click(rest);
                    break;
                case "type":
                    Engine.Type(rest);
                    break;
                case "wait":
                    float seconds = float.Parse(rest, CultureInfo.InvariantCulture);
                    // Frames are counted in steps of Engine.Step: wait 0.05 runs frames at t 0,
                    // 0.02 and 0.04, three in all; wait 0 runs none.
                    for (float t = 0; t < seconds; t += Engine.Step)
                    {
                        Engine.Frame();
                    }
                    break;
                case "activate":
                    // Every screen is closed first, so afterwards only screens named rest are
                    // Active.
                    foreach (MenuScreen screen in Scene.Menu.GetComponentsInChildren<MenuScreen>())
                    {
                        screen.Active = false;
                    }
                    Scene.Menu.Activate(rest);
                    break;
                case "score":
                    ReferenceManager.I.scoreSystem.totalScore = double.Parse(rest, CultureInfo.InvariantCulture);
                    GuestScoreScreen.I.UpdateGUI();
                    break;
                case "send":
                    string[] parts = rest.Split(' ', 3);
                    // A third word that parses as int is sent as an int, any other as a string,
                    // none as null: "send IDNET postscore 120" passes 120.
                    object value = parts.Length < 3 ? null : int.TryParse(parts[2], out int number) ? number : parts[2];
                    GameObject.Find(parts[0]).SendMessage(parts[1], value);
                    break;
                case "level":
                    Level(rest.Split(' '));
                    break;
                default:
                    Console.WriteLine(Help);
                    break;
            }
        }
        catch (Exception e)
        {
            // Any failure, such as a number that does not parse, prints one line and the input
            // loop goes on.
            Console.WriteLine("error: " + e.Message);
        }
        // Every command, failed ones and help included, ends with a frame so its effect is drawn
        // before the next command.
        Engine.Frame();
    }

    static void Click(string target)
    {
        string[] xy = target.Split(' ');
        // Two numbers mean a point; anything else is looked up as a control's text.
        if (xy.Length == 2 && float.TryParse(xy[0], out float x) && float.TryParse(xy[1], out float y))
        {
            Engine.Click(x, y);
            return;
        }
        // Boxes and labels are skipped; of the matching controls, the first drawn in the last pass
        // wins.
        GUI.Drawn drawn = Engine.Drawn.FirstOrDefault(d => d.Text == target && d.Kind != "Box" && d.Kind != "Label");
        if (drawn == null)
        {
            Console.WriteLine("nothing drawn that is called " + target);
            return;
        }
        // Clicks the middle: a Rect at 300, 400 sized 150 by 50 gets 375, 425.
        Engine.Click(drawn.Rect.x + drawn.Rect.width / 2, drawn.Rect.y + drawn.Rect.height / 2);
    }

    static void Level(string[] words)
    {
        ImlLevelEditorData data = Scene.LevelData;
        // "list" and any other word change nothing and only print the state below.
        switch (words[0])
        {
            case "new":
                data.CreateNewLevel();
                break;
            case "delete":
                data.DeleteLevel();
                break;
            case "load":
                data.LoadLevel(int.Parse(words[1]));
                break;
            case "reload":
                data.ReloadLevel();
                break;
            case "swap":
                data.SwapLevels(int.Parse(words[1]), int.Parse(words[2]));
                break;
        }
        Console.WriteLine("levels: " + string.Join(", ", data.Levels.Select(l => l.Name)) + "; current: " + data.CurrentLevel?.Name
            + "; pieces: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<ImlMapEditorPiece>().Select(p => p.name + " " + p.transform.position)));
    }
}
