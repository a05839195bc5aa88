/*
 * Drives the game from the console. Main points AppConst at the port GameServer.Start returns,
 * registers the scenes, boots Launch and steps two frames, then splits each input line into a
 * command word and an argument. Commands reach the scene through PlayerLoop's object list, type
 * lookup and method calls, and each command except wait is followed by two more frames. Show
 * prints the object tree recursively, one line per object, indented two spaces per level.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Does Unity's part: starts the game server stand-in, loads the first scene, then reads one command
/// a line from standard input and runs frames after each, until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        int port = GameServer.Start();
        // NetManager reads the socket port and the HTTP base address from AppConst when it
        // connects or posts, so both must follow the port the server actually took.
        AppConst.SocketPort = port;
        AppConst.HttpUrl = "http://127.0.0.1:" + port + "/";
        Scenes.Register();
        PlayerLoop.Boot("Launch");
        // As after each command, one step builds the booted scene and the next starts it, so
        // Launch is running before the first command is read.
        PlayerLoop.Step();
        PlayerLoop.Step();
        string line;
        while (!PlayerLoop.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // Splitting into at most two parts keeps everything after the first space as the
            // argument: "call GuidView.showView" gives {"call", "GuidView.showView"}. A blank line
            // gives words[0] == "" and falls into the empty case.
            string[] words = line.Trim().Split(' ', 2);
            string arg = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "call":
                    // The text before the dot names the type and the text after it names the
                    // method. When several objects carry that component, only the first in
                    // PlayerLoop.Objects gets the call.
                    string[] parts = arg.Split('.');
                    Type type = PlayerLoop.FindType(parts[0]);
                    Component target = type == null ? null : PlayerLoop.Objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
                    if (target == null || !PlayerLoop.Call(target, parts[1]))
                    {
                        Console.WriteLine("no " + arg + " in the scene");
                    }
                    break;
                case "touch":
                    // Object.FindObjectOfType skips inactive objects in Unity, which is why the
                    // message says "active". The object that is found receives OnTriggerEnter as
                    // if something had entered its trigger.
                    Object touched = Object.FindObjectOfType(PlayerLoop.FindType(arg));
                    if (touched == null)
                    {
                        Console.WriteLine("no active " + arg + " in the scene");
                    }
                    else
                    {
                        PlayerLoop.Call(touched, "OnTriggerEnter");
                    }
                    break;
                case "key":
                    // The argument must be a KeyCode member name as written, e.g. "key Space".
                    PlayerLoop.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg));
                    break;
                case "wait":
                    // Steps whole frames until at least the asked time has passed, so "wait 1"
                    // runs about 1 / FrameTime steps. The continue below skips the two steps that
                    // follow other commands.
                    for (float t = 0; t < float.Parse(arg); t += PlayerLoop.FrameTime)
                    {
                        PlayerLoop.Step();
                    }
                    continue;
                case "show":
                    // Only root objects are started here, because Show walks each one's children
                    // itself.
                    foreach (GameObject obj in PlayerLoop.Objects.Where(o => o.transform.parent == null))
                    {
                        Show(obj.transform, 0);
                    }
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("commands: call Type.Method, key KeyName, touch Type, wait SECONDS, show");
                    break;
            }
            // Two frames: a scene that the command loads is built, then started.
            PlayerLoop.Step();
            PlayerLoop.Step();
        }
    }

    private static void Show(Transform t, int depth)
    {
        // The mark follows activeSelf, so a child under an inactive parent still shows "+".
        string line = new string(' ', depth * 2) + (t.gameObject.activeSelf ? "+ " : "- ") + t.name;
        Text text = t.GetComponent<Text>();
        if (text != null)
        {
            line += " text=\"" + text.text + "\"";
        }
        Image image = t.GetComponent<Image>();
        if (image != null)
        {
            line += " sprite=" + (image.sprite == null ? "none" : image.sprite.name) + " fill=" + image.fillAmount.ToString("0.##");
        }
        // Position, rotation and scale are printed where they differ from the default.
        line += t.localPosition.ToString() == Vector3.zero.ToString() ? "" : " pos" + t.localPosition;
        // Comparing the printed strings treats any value that prints the same as the default as
        // default, so a tiny rotation that prints as zeros is left out.
        line += t.localEulerAngles.ToString() == Vector3.zero.ToString() ? "" : " rot" + t.localEulerAngles;
        Console.WriteLine(line + (t.localScale.ToString() == Vector3.one.ToString() ? "" : " scale" + t.localScale));
        for (int i = 0; i < t.childCount; i++)
        {
            Show(t.GetChild(i), depth + 1);
        }
    }
}
