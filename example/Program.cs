// The start: does what the Unity player and the first scene would. It builds the scene's one
// object, Launcher, with its uimgr prefab, sets the game-server stand-in as the web handler, runs
// frames, and reads typed commands (tap, touch, drag, wait, show, quit) from standard input.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        var start = DateTime.UtcNow;   // the server's clock runs with the simulated time, so `wait` passes for it too
        UnityWebRequest.MessageHandler = new GameServer.GameServerHandler { Now = () => start.AddSeconds(Time.realtimeSinceStartupAsDouble) };
        var launcher = new GameObject("Launcher");
        // Launcher is added while the object is inactive so that, as in Unity, its Awake and
        // OnEnable wait for SetActive(true), which comes only after uimgr is set.
        launcher.SetActive(false);
        launcher.AddComponent<Launcher>().uimgr = Resources.Load<GameObject>("Prefabs/UIMgr");
        launcher.SetActive(true);
        // Two simulated seconds of frames pass before any command is read.
        Host.Wait(2);

        string line;
        // The loop ends when ReadLine returns null at end of input, or when Application.isPlaying
        // becomes false.
        while (Application.isPlaying && (line = Console.ReadLine()) != null)
        {
            // Removing empty entries makes runs of spaces act as one separator, and blank lines
            // are skipped.
            var args = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (args.Length == 0) continue;
            Console.WriteLine("> " + line);
            // A missing argument or an unparsable number throws inside this block; the catch
            // prints its message and reading goes on with the next line.
            try
            {
                switch (args[0])
                {
                    case "tap":   // names may hold spaces ("Slot (3)"); a last number picks the Nth match
                        // "tap Slot (3) 2" taps the second "Slot (3)". "tap 5" has no name word
                        // before the number, so it looks for an object named "5".
                        bool nth = args.Length > 2 && int.TryParse(args[^1], out _);
                        var name = string.Join(' ', args[1..(nth ? ^1 : ^0)]);
                        var target = Host.Find(name, nth ? int.Parse(args[^1]) : 1);
                        // Reported both when no object has that name and when Host.Tap returns
                        // false for the match.
                        if (target == null || !Host.Tap(target)) Console.WriteLine("nothing to tap: " + name);
                        Host.Frame();
                        break;
                    case "touch":
                        Host.Touch(new Vector3(Number(args[1]), Number(args[2]), 0));
                        break;
                    case "drag":   // split where both names are found
                        // Tries split points k = 2 up to args.Length - 1 in turn. For "drag Slot
                        // (1) Slot (2)", k = 2 tests "Slot" onto "(1) Slot (2)", then k = 3 tests
                        // "Slot (1)" onto "Slot (2)". Math.Max keeps Range valid for a bare
                        // "drag".
                        var pair = Enumerable.Range(2, Math.Max(0, args.Length - 2))
                            .Select(k => (from: Host.Find(string.Join(' ', args[1..k])), onto: Host.Find(string.Join(' ', args[k..]))))
                            .FirstOrDefault(p => p.from != null && p.onto != null);
                        // With no working split, FirstOrDefault gives the default pair, whose from
                        // is null.
                        if (pair.from == null) Console.WriteLine("nothing to drag: " + line);
                        else Host.Drag(pair.from, pair.onto);
                        Host.Frame();
                        break;
                    case "wait":
                        Host.Wait(Number(args[1]));
                        break;
                    case "show":
                        foreach (var root in Host.Roots) Show(root.transform, 0);
                        break;
                    case "quit":
                        return;
                    default:
                        Console.WriteLine("commands: tap NAME [N], touch X Y, drag NAME ONTO, wait SECONDS, show, quit");
                        break;
                }
            }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>
    /// Invariant culture, so "0.5" parses the same under any system locale.
    /// </summary>
    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

    static void Show(Transform t, int depth)
    {
        // An inactive object is skipped together with its whole subtree.
        if (!t.gameObject.activeInHierarchy) return;
        var go = t.gameObject;
        var line = new string(' ', depth * 2) + go.name;
        var text = go.GetComponent<TMP_Text>()?.text ?? go.GetComponent<Text>()?.text;
        if (!string.IsNullOrEmpty(text)) line += " \"" + text.Replace("\n", "\\n") + "\"";
        // The 0.### format prints up to three decimals, so 0.5 shows as slider=0.5.
        if (go.GetComponent<Slider>() is Slider s) line += $" slider={s.value:0.###}";
        if (go.GetComponent<Toggle>() is Toggle tg) line += tg.isOn ? " [on]" : " [off]";
        var sprite = go.GetComponent<Image>()?.sprite ?? go.GetComponent<SpriteRenderer>()?.sprite;
        if (sprite != null) line += " sprite=" + sprite.name;
        // World position is printed only for objects outside any Canvas that have a collider, a
        // SpriteRenderer or a 3D TextMeshPro.
        if (go.GetComponentInParent<Canvas>() == null && (go.GetComponent<Collider>() != null || go.GetComponent<SpriteRenderer>() != null || go.GetComponent<TextMeshPro>() != null)) line += " at " + t.position;
        Console.WriteLine(line);
        foreach (Transform c in t) Show(c, depth + 1);
    }
}
