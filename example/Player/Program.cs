// The host: does the engine player's part and no more. It adds the start class to a new
// GameObject, then reads commands from standard input, one a line:
//   tick N      N frames              wait S      S seconds of frames
//   tap NAME    click the active object whose path ends with NAME (it needs an enabled BoxCollider;
//               paths leave out "(Clone)"; the last one found, on the top page, is taken)
//   swipe DX    one frame of a touch moved by DX      key escape    one frame with Escape pressed
//   pause       the app goes to the background        resume        it comes back
//   show        each active page: its labels' text, its sprites' names (and angles, where turned)
//               and what can be tapped
//   quit        (also at the end of input) pauses the app, saves PlayerPrefs and ends
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

static class Program
{
    static void Main()
    {
        new GameObject("Game").AddComponent<GameStart>();
        string line;
        while ((line = Console.ReadLine()) != null && Run(line.Trim().Split(' ', 2)))
        {
        }
        Engine.Pause(true);
        PlayerPrefs.Save();
    }

    static bool Run(string[] cmd)
    {
        string arg = cmd.Length > 1 ? cmd[1].Trim() : "";
        switch (cmd[0])
        {
            case "tick":
                Frames(int.Parse(arg));
                break;
            case "wait":
                Frames((int)Math.Round(float.Parse(arg, CultureInfo.InvariantCulture) * Application.targetFrameRate));
                break;
            case "tap":
                Tap(arg);
                break;
            case "swipe":
                Input.AddTouch(new Touch { phase = TouchPhase.Moved, deltaPosition = new Vector2(float.Parse(arg, CultureInfo.InvariantCulture), 0) });
                Frames(1);
                break;
            case "key":
                Input.PressKey(KeyCode.Escape);
                Frames(1);
                break;
            case "pause":
                Engine.Pause(true);
                break;
            case "resume":
                Engine.Pause(false);
                break;
            case "show":
                Show();
                break;
            case "quit":
                return false;
            case "":
                break;
            default:
                Console.WriteLine("unknown command: " + cmd[0]);
                break;
        }
        return true;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    static void Tap(string name)
    {
        GameObject target = null;
        foreach (var root in Engine.Roots())
            Walk(root.transform, Name(root.transform), (t, path) =>
            {
                var box = t.GetComponent<BoxCollider>();
                if ((path == name || path.EndsWith("/" + name)) && box != null && box.enabled) target = t.gameObject;
            });
        if (target == null)
        {
            Console.WriteLine("tap: nothing to tap at " + name);
            return;
        }
        Console.WriteLine("tap " + name);
        target.SendMessage("OnClick");
        Frames(1);
    }

    static void Show()
    {
        foreach (Transform page in Children(SingerObject<UIManager>.inst.root))
        {
            if (page.GetComponent<Window>() == null) continue;
            Console.WriteLine("[" + Name(page) + "]");
            foreach (Transform child in Children(page))
                Walk(child, Name(child), (t, path) =>
                {
                    var parts = new List<string>();
                    var label = t.GetComponent<UILabel>();
                    var sprite = t.GetComponent<UISprite>();
                    var box = t.GetComponent<BoxCollider>();
                    if (label != null) parts.Add("\"" + label.text + "\"");
                    if (sprite != null && sprite.spriteName != "") parts.Add("sprite=" + sprite.spriteName);
                    if (box != null && box.enabled) parts.Add("[tap]");
                    float angle = t.localRotation.eulerAngles.z;
                    if (sprite != null && Math.Abs(angle - 180) < 179.5f) parts.Add("rot=" + Math.Round(angle > 180 ? angle - 360 : angle));
                    if (parts.Count > 0) Console.WriteLine("  " + path + " " + string.Join(" ", parts));
                });
        }
        Console.WriteLine();
    }

    static IEnumerable<Transform> Children(Transform t)
    {
        var list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf) list.Add(t.GetChild(i));
        return list;
    }

    /// <summary>Paths leave out the "(Clone)" that copies are named with.</summary>
    static string Name(Transform t)
    {
        return t.name.Replace("(Clone)", "");
    }

    /// <summary>Each active object under t, with its path, t first.</summary>
    static void Walk(Transform t, string path, Action<Transform, string> visit)
    {
        if (!t.gameObject.activeInHierarchy) return;
        visit(t, path);
        foreach (Transform child in Children(t)) Walk(child, path + "/" + Name(child), visit);
    }
}
