using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part: registers the two scenes, loads the menu and reads commands, one a line, in
/// place of touches. After each command it prints the screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Launch();
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Run(line));
        }
    }

    public static void Launch()
    {
        SceneManager.Register(0, Scenes.Menu);
        SceneManager.Register(1, Scenes.Game);
        SceneManager.LoadScene(0);
        Wait(Engine.frameTime);
    }

    // Returns the screen, or one line saying what was not understood.
    public static string Run(string command)
    {
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float dx, dy;
        double seconds;
        if (words.Length == 2 && words[0] == "tap")
        {
            if (!Tap(words[1]))
                return "There is no button " + words[1] + " on the screen.";
        }
        else if (words.Length == 3 && words[0] == "drag" && float.TryParse(words[1], out dx) && float.TryParse(words[2], out dy))
            Drag(dx, dy);
        else if (words.Length == 2 && words[0] == "wait" && double.TryParse(words[1], out seconds))
            Wait(seconds);
        else
            return "Unknown command: " + command.Trim() + " (try tap NAME, drag DX DY or wait SECONDS)";
        return Screen();
    }

    // Clicks the button of the active object that has this name.
    public static bool Tap(string name)
    {
        Button button = Engine.objects.Where(o => o.activeSelf && o.name == name).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button == null)
            return false;
        button.onClick.Invoke();
        Wait(Engine.frameTime);
        return true;
    }

    // Gives the next frame a Moved touch with this delta in pixels.
    public static void Drag(float dx, float dy)
    {
        Input.touches = new[] { new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(dx, dy) } };
        Wait(Engine.frameTime);
    }

    // Runs 50 frames a second of real time, since the scripts time themselves with Stopwatches.
    public static void Wait(double seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        double frames = Math.Round(seconds / Engine.frameTime);
        for (int frame = 1; frame <= frames; frame++)
        {
            Engine.Frame();
            long ahead = (long)(frame * Engine.frameTime * 1000) - clock.ElapsedMilliseconds;
            if (ahead > 0)
                Thread.Sleep((int)ahead);
        }
    }

    public static string Screen()
    {
        List<string> lines = new List<string> { "scene " + SceneManager.activeSceneIndex + ", sound " + (AudioListener.pause ? "off" : "on") };
        foreach (GameObject shown in Engine.objects.Where(o => o.activeSelf))
        {
            Vector3 position = shown.transform.position;
            string line = "  " + shown.name + " (" + Math.Round(position.x, 2) + ", " + Math.Round(position.y, 2) + ")";
            SpriteRenderer renderer = shown.GetComponent<SpriteRenderer>();
            if (renderer != null)
                line += renderer.enabled ? " " + renderer.sprite.name : " hidden";
            if (renderer != null && renderer.color.a != 1)
                line += " alpha " + Math.Round(renderer.color.a, 2);
            Text text = shown.GetComponent<Text>();
            if (text != null)
                line += " \"" + text.text + "\"" + (shown.transform.localScale.x == 0 ? " scaled to nothing" : "");
            Button button = shown.GetComponent<Button>();
            if (button != null)
                line += " button" + (button.image == null ? "" : " " + button.image.sprite.name);
            lines.Add(line);
        }
        return string.Join(Environment.NewLine, lines);
    }
}
