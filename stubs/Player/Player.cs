// Stands in for the Unity player and the game's boot scene: makes the scene's root objects that the scripts look up
// by name (Root with PanelMgr, Music and Root; Canvas with its CanvasScaler; Tips), runs frames at 30 a second in
// real time, and carries out typed commands, one a line:
//   click PATH · hold PATH SECONDS · type PATH TEXT · toggle PATH on|off · slide PATH VALUE · pick PATH INDEX ·
//   key NAME · wait SECONDS · show [PATH] · quit          (PATH is a GameObject.Find path; # starts a comment)
//   A part NAME[n] of PATH is the n-th active object of that name among its siblings, counted from 1.
// Usage: Player [SCRIPT]. Without SCRIPT the commands come from standard input (the player exits at its end);
// with SCRIPT the file's commands run and then the player exits. It also exits when the game calls Application.Quit.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Boot
{
    // The boot scene: Canvas first (Root.Awake looks it up), Tips under it (MainCanvas reaches it as Canvas/Tips),
    // their states, then Root with PanelMgr and Music before Root.
    public static void MakeScene()
    {
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasScaler>();
        new GameObject("Tips").transform.SetParent(canvas.transform, false);
        PrefabStates.ApplyScene("Boot");    // what the scene held and the scripts read: Resources/Boot.scene.txt
        GameObject root = new GameObject("Root");
        root.AddComponent<PanelMgr>();
        root.AddComponent<Music>();
        root.AddComponent<Root>();
    }
}

public static class Player
{
    const int AfterCommand = 6;     // frames run after each command (0.2 s), so that server replies get handled
    static readonly Stopwatch clock = Stopwatch.StartNew();
    static double nextFrame;
    static bool quit;

    public static void Main(string[] args)
    {
        Boot.MakeScene();
        if (args.Length > 0)
        {
            foreach (string line in File.ReadAllLines(args[0]))
                if (!quit)
                    Run(line);
            return;
        }
        BlockingCollection<string> lines = new BlockingCollection<string>();
        new Thread(() =>
        {
            string l;
            while ((l = Console.ReadLine()) != null)
                lines.Add(l);
            lines.Add("quit");
        }) { IsBackground = true }.Start();
        while (!quit)
        {
            string line;
            if (lines.TryTake(out line))
                Run(line);
            else
                Frames(1);
        }
    }

    // Runs n frames at the real pace of Engine.FrameTime.
    static void Frames(int n)
    {
        for (int i = 0; i < n && !quit; i++)
        {
            double now = clock.Elapsed.TotalSeconds;
            if (nextFrame > now)
                Thread.Sleep(TimeSpan.FromSeconds(nextFrame - now));
            else
                nextFrame = now;
            nextFrame += Engine.FrameTime;
            Engine.Step();
            if (Application.QuitRequested)
                quit = true;
        }
    }

    static int FramesFor(string seconds)
    {
        return (int)Math.Round(float.Parse(seconds, CultureInfo.InvariantCulture) / Engine.FrameTime);
    }

    static void Run(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#"))
            return;
        Console.WriteLine("> " + line);
        string[] w = line.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
        string cmd = w[0], rest = w.Length > 1 ? w[1] : "";
        if (cmd == "quit") { quit = true; return; }
        if (cmd == "wait") { Frames(FramesFor(rest)); return; }
        if (cmd == "key")
            Input.SimulateKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), rest));
        else if (cmd == "show" && rest == "")
        {
            foreach (GameObject r in Engine.Roots)
                Show(r, 0);
        }
        else
        {
            // PATH, then the command's argument: the last word (type takes the rest of the line after PATH).
            string path = rest, arg = "";
            int sp = cmd == "type" ? rest.IndexOf(' ') : rest.LastIndexOf(' ');
            if (cmd != "click" && cmd != "show" && sp > 0)
            {
                path = rest.Substring(0, sp);
                arg = rest.Substring(sp + 1);
            }
            GameObject go = Find(path);
            if (go == null)
            {
                Console.WriteLine("no object " + path);
                return;
            }
            switch (cmd)
            {
                case "click": Engine.Click(go); break;
                case "hold": Engine.PointerDown(go); Frames(FramesFor(arg)); Engine.PointerUp(go); break;
                case "type":
                    InputField f = go.GetComponent<InputField>();
                    // Setting text does not raise onEndEdit in Unity, so the end of a user's edit
                    // is raised here by hand.
                    f.text = arg;
                    f.onEndEdit.Invoke(arg);
                    break;
                case "toggle": go.GetComponent<Toggle>().isOn = arg == "on"; break;
                case "slide": go.GetComponent<Slider>().value = float.Parse(arg, CultureInfo.InvariantCulture); break;
                case "pick": go.GetComponent<Dropdown>().value = int.Parse(arg); break;
                case "show": Show(go, 0); break;
                default: Console.WriteLine("unknown command " + cmd); return;
            }
        }
        Frames(AfterCommand);
    }

    // A GameObject.Find path, in which a part NAME[n] is the n-th active sibling of that name (from 1).
    public static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        int i = Array.FindIndex(parts, p => p.EndsWith("]"));
        if (i <= 0)
            return GameObject.Find(path);
        GameObject go = GameObject.Find(string.Join("/", parts, 0, i));
        for (; i < parts.Length && go != null; i++)
        {
            string name = parts[i];
            int n = 1, open = name.LastIndexOf('[');
            if (name.EndsWith("]") && open > 0)
            {
                n = int.Parse(name.Substring(open + 1, name.Length - open - 2));
                name = name.Substring(0, open);
            }
            go = go.transform.Cast<Transform>().Select(t => t.gameObject).Where(g => g.activeSelf && g.name == name).Skip(n - 1).FirstOrDefault();
        }
        return go;
    }

    // One line per active object: name, then what its widgets hold.
    static void Show(GameObject go, int depth)
    {
        if (!go.activeSelf)
            return;
        string s = new string(' ', depth * 2) + go.name;
        foreach (Component c in go.GetComponents<Component>())     // what it holds (its Transform among them)
        {
            if (c is Text) s += "  text=\"" + (((Text)c).text ?? "").Replace("\n", "\\n") + "\"";
            else if (c is Image && ((Image)c).sprite != null) s += "  sprite=" + ((Image)c).sprite.name;
            else if (c is InputField) s += "  input=\"" + ((InputField)c).text + "\"";
            else if (c is Slider) s += "  value=" + ((Slider)c).value.ToString(CultureInfo.InvariantCulture);
            else if (c is Toggle) s += "  isOn=" + ((Toggle)c).isOn;
            else if (c is Button && !((Button)c).interactable) s += "  interactable=false";
        }
        Console.WriteLine(s);
        foreach (Transform child in go.transform)
            Show(child.gameObject, depth + 1);
    }
}
