// The start: stands in for the Unity host that loads the scene (see README).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Framework;
using UnityEngine;

/// <summary>
/// Builds the game's scene, steps frames and runs the tester's commands, one a line, from
/// standard input or from the file named on the command line.
/// </summary>
public static class Program
{
    /// <summary>
    /// AppConst.WebUrl unless --web is given: a name no run looks up off this machine.
    /// </summary>
    public const string DefaultWebUrl = "localhost";

    public static int Main(string[] args)
    {
        string webUrl = DefaultWebUrl;
        string server = null;
        string script = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--web" && i + 1 < args.Length)
            {
                webUrl = args[++i];
            }
            else if (args[i] == "--server" && i + 1 < args.Length)
            {
                server = args[++i];
            }
            else if (!args[i].StartsWith("--") && script == null)
            {
                script = args[i];
            }
            else
            {
                Console.WriteLine("usage: run [--web URL] [--server HOST:PORT] [COMMAND-FILE]");
                return 2;
            }
        }

        BuildScene(webUrl);
        if (server != null)
        {
            SetServer(server);
        }
        UnityHost.Step();

        TextReader input = script != null ? new StreamReader(script) : Console.In;
        string line;
        while ((line = input.ReadLine()) != null)
        {
            if (!Execute(line))
            {
                break;
            }
        }
        return 0;
    }

    /// <summary>
    /// Builds the scene as the game's scene file holds it and wakes it: GUIRoot (UIRoot) with its
    /// child Camera (Camera, UICamera), then GameRoot (LuaResource, GameRoot, whose serialized
    /// m_GuiRoot and m_UICamera point at them). AppConst.WebUrl is set before GameRoot wakes;
    /// GameRoot.Awake then starts the game.
    /// </summary>
    public static GameRoot BuildScene(string webUrl)
    {
        AppConst.WebUrl = webUrl;

        GameObject guiRoot = new GameObject(GameRoot.GUI_ROOT_NAME);
        UIRoot uiRoot = guiRoot.AddComponent<UIRoot>();
        uiRoot.scalingStyle = UIRoot.Scaling.Flexible;
        uiRoot.minimumHeight = 1280;
        uiRoot.maximumHeight = 1280;
        GameObject cameraObj = new GameObject("Camera");
        cameraObj.transform.parent = guiRoot.transform;
        Camera camera = cameraObj.AddComponent<Camera>();
        cameraObj.AddComponent<UICamera>();

        // Made inactive so that the serialized fields are in place before Awake, as in a scene load.
        GameObject rootObj = new GameObject("GameRoot");
        rootObj.SetActive(false);
        rootObj.AddComponent<LuaResource>();
        GameRoot gameRoot = rootObj.AddComponent<GameRoot>();
        gameRoot.m_GuiRoot = guiRoot;
        gameRoot.m_UICamera = camera;
        rootObj.SetActive(true);
        return gameRoot;
    }

    /// <summary>
    /// Points the login server setting the Lua layer reads (Network.host, Network.port; see
    /// Network.Connect in Logic/Network.lua) at HOST:PORT.
    /// </summary>
    public static void SetServer(string hostPort)
    {
        int colon = hostPort.LastIndexOf(':');
        Util.SetLuaFeild("Network", "host", hostPort.Substring(0, colon));
        Util.SetLuaFeild("Network", "port", int.Parse(hostPort.Substring(colon + 1), CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Runs one command line; false for quit. A failing command prints "error: ..." and the run goes on.
    /// </summary>
    public static bool Execute(string line)
    {
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#"))
        {
            return true;
        }
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        string[] words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (command)
            {
                case "quit":
                    return false;
                case "frames":
                    UnityHost.Step(int.Parse(words[0], CultureInfo.InvariantCulture));
                    break;
                case "wait":
                    Wait(double.Parse(words[0], CultureInfo.InvariantCulture));
                    break;
                case "tree":
                    Console.Write(Tree(rest.Length == 0 ? null : rest));
                    break;
                case "click":
                    Touched(UICamera.Click(FindPath(rest)), rest);
                    break;
                case "press":
                    GameObject pressed = FindPath(rest);
                    Touched(UICamera.Press(pressed, true), rest);
                    UICamera.Press(pressed, false);
                    break;
                case "drag":
                    GameObject dragged = FindPath(words[0]);
                    Vector2 delta = new Vector2(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                    Touched(UICamera.Press(dragged, true), words[0]);
                    UICamera.Drag(dragged, delta);
                    UICamera.Press(dragged, false);
                    break;
                case "lua":
                    LuaHelper.GetLuaManager().DoString(rest);
                    break;
                default:
                    Console.WriteLine("error: unknown command " + command);
                    break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("error: " + line + ": " + (e.InnerException ?? e).Message.Split('\n')[0]);
        }
        return true;
    }

    /// <summary>
    /// Lets that much time pass: its frames (60 a second), each taking at least its 1/60 s of real
    /// time, so that sockets and downloads, which run on real time, keep pace with the game.
    /// </summary>
    public static void Wait(double seconds)
    {
        Stopwatch clock = Stopwatch.StartNew();
        int frames = (int)Math.Round(seconds * 60);
        for (int i = 1; i <= frames; i++)
        {
            UnityHost.Step();
            int ahead = (int)(i * 1000 / 60 - clock.ElapsedMilliseconds);
            if (ahead > 0)
            {
                Thread.Sleep(ahead);
            }
        }
    }

    static void Touched(bool touched, string path)
    {
        if (!touched)
        {
            throw new InvalidOperationException(path + " is not active");
        }
    }

    /// <summary>
    /// The object at a path "Root/child/grandchild", active or not.
    /// </summary>
    public static GameObject FindPath(string path)
    {
        string[] names = path.Split('/', 2);
        foreach (GameObject root in UnityHost.Roots())
        {
            if (root.name != names[0])
            {
                continue;
            }
            if (names.Length == 1)
            {
                return root;
            }
            Transform child = root.transform.Find(names[1]);
            if (child != null)
            {
                return child.gameObject;
            }
        }
        throw new ArgumentException("no object " + path);
    }

    /// <summary>
    /// The hierarchy under path (every root when null): one line an object, indented by depth, with
    /// "(inactive)" when it is switched off and its components, widgets with what they show.
    /// </summary>
    public static string Tree(string path)
    {
        StringBuilder text = new StringBuilder();
        if (path == null)
        {
            foreach (GameObject root in UnityHost.Roots())
            {
                AppendTree(text, root, 0);
            }
        }
        else
        {
            AppendTree(text, FindPath(path), 0);
        }
        return text.ToString();
    }

    static void AppendTree(StringBuilder text, GameObject go, int depth)
    {
        text.Append(' ', depth * 2).Append(go.name);
        if (!go.activeSelf)
        {
            text.Append(" (inactive)");
        }
        // Components in order; a run of alike ones is printed once with its count ("AudioSource x28").
        List<string> parts = new List<string>();
        List<int> counts = new List<int>();
        foreach (Component c in go.GetComponents<Component>())
        {
            if (c is Transform)
            {
                continue;
            }
            string part = c.GetType().Name + Shows(c);
            if (parts.Count > 0 && parts[parts.Count - 1] == part)
            {
                counts[counts.Count - 1]++;
            }
            else
            {
                parts.Add(part);
                counts.Add(1);
            }
        }
        for (int i = 0; i < parts.Count; i++)
        {
            if (counts[i] > 1)
            {
                parts[i] += " x" + counts[i];
            }
        }
        if (parts.Count > 0)
        {
            text.Append(" [").Append(string.Join(", ", parts)).Append(']');
        }
        text.Append('\n');
        for (int i = 0; i < go.transform.childCount; i++)
        {
            AppendTree(text, go.transform.GetChild(i).gameObject, depth + 1);
        }
    }

    /// <summary>
    /// What a widget shows, as it is printed after its type name.
    /// </summary>
    static string Shows(Component c)
    {
        switch (c)
        {
            case UILabel label:
                return " \"" + label.text + "\"";
            case UISprite sprite:
                return " " + sprite.spriteName;
            case UITexture texture:
                return texture.mainTexture != null ? " " + texture.mainTexture.name : "";
            case UIProgressBar bar:
                return " " + bar.value.ToString("0.##", CultureInfo.InvariantCulture);
            case AudioSource source:
                return source.clip != null ? " " + source.clip.name + (source.isPlaying ? " playing" : "") : "";
            default:
                return "";
        }
    }
}
