// The start: settings, blank art, the main scene, the player loop at 60 frames a second and the typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

static class Program
{
    const float Dt = 1 / 60f;
    static readonly ConcurrentQueue<string> Lines = new ConcurrentQueue<string>();
    static volatile bool _eof;
    static GameObject[] _roots;
    static RectTransform _canvas;

    static int Main(string[] args)
    {
        // Options NAME=VALUE (or --NAME=VALUE) set the same settings as the environment variables.
        foreach (var a in args.Where(a => a.Contains('=')))
            Environment.SetEnvironmentVariable(a.Substring(0, a.IndexOf('=')).TrimStart('-'), a.Substring(a.IndexOf('=') + 1));
        var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? "./data";
        Directory.CreateDirectory(dir);
        EngineLoop.DataFolder = dir;
        var wh = (Environment.GetEnvironmentVariable("GAME_SCREEN") ?? "720x1280").Split('x');
        Screen.SetResolution(int.Parse(wh[0]), int.Parse(wh[1]), true);
        Resources.Fallback = Blank;

        Prefabs.BuildAll();
        _roots = Scene.Build();
        _canvas = (RectTransform)_roots.First(r => r.name == "Canvas").transform;
        foreach (var r in _roots) r.SetActive(true);
        Frame();
        Console.WriteLine("ready");

        new Thread(() =>
        {
            string l;
            while ((l = Console.ReadLine()) != null) Lines.Enqueue(l);
            _eof = true;
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        long frames = 0;
        IEnumerator<object> cur = null;
        while (true)
        {
            while (cur == null)
            {
                var done = _eof;
                if (!Lines.TryDequeue(out var line)) { if (done) Quit(); break; }
                var e = Run(line).GetEnumerator();
                if (Safe(e.MoveNext)) cur = e;
            }
            Frame();
            if (cur != null && !Safe(cur.MoveNext)) cur = null;
            var ahead = (++frames * Dt - clock.Elapsed.TotalSeconds) * 1000;
            if (ahead > 1) Thread.Sleep((int)ahead);
        }
    }

    static void Frame() => Safe(() => { EngineLoop.Step(Dt); return true; });

    // Exceptions are logged as Unity logs them, and the game goes on.
    static bool Safe(Func<bool> f)
    {
        try { return f(); }
        catch (Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            UnityEngine.Debug.LogException(e);
            return false;
        }
    }

    // Blank art: a sprite, a silent clip, a font or a material for any path, by folder or by the requested type.
    static Object Blank(string path, Type type)
    {
        var name = path.Substring(path.LastIndexOf('/') + 1);
        Object o = null;
        if (path.StartsWith("audio/") || type == typeof(AudioClip)) o = AudioClip.Create(name, 44100, 1, 44100, false);
        else if (type == typeof(Font)) o = new Font(name);
        else if (type == typeof(Material)) o = new Material(Shader.Find("UI/Default"));
        else if (path.StartsWith("head/") || path.StartsWith("bullets/") || path.StartsWith("i18n/") || type == typeof(Sprite))
            o = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
        if (o != null) o.name = name;
        return o;
    }

    // The raw text after the first n words of a line.
    static string Rest(string line, int n)
    {
        var s = line.Trim();
        for (var i = 0; i < n; i++) s = s.Substring(s.IndexOf(' ') < 0 ? s.Length : s.IndexOf(' ')).TrimStart();
        return s;
    }

    static IEnumerable<object> Run(string line)
    {
        var a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0) yield break;
        float F(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
        switch (a[0])
        {
            case "wait":
                for (var n = (int)Math.Round(F(1) * 60); n > 0; n--) yield return null;
                break;
            case "tap":
            case "tapat":
                var p = a[0] == "tap" ? Centre(a[1]) : ToScreen(F(1), F(2));
                if (p == null) break;
                InputSim.Down(p.Value);
                yield return null;
                yield return null;
                InputSim.Up(p.Value);
                yield return null;
                break;
            case "drag":
            case "dragat":
                var p1 = a[0] == "drag" ? Centre(a[1]) : ToScreen(F(1), F(2));
                var p2 = a[0] == "drag" ? Centre(a[2]) : ToScreen(F(3), F(4));
                if (p1 == null || p2 == null) break;
                InputSim.Down(p1.Value);
                yield return null;
                // A first small step past the 10 px drag threshold, as a finger starts a drag, then the rest in 10 steps.
                var d = p2.Value - p1.Value;
                InputSim.Move(p1.Value + d * Math.Min(1, 12 / Math.Max(d.magnitude, 1)));
                yield return null;
                for (var i = 1; i <= 10; i++)
                {
                    InputSim.Move(Vector2.Lerp(p1.Value, p2.Value, i / 10f));
                    yield return null;
                }
                InputSim.Up(p2.Value);
                yield return null;
                break;
            case "type":
                var t = Find(a[1]);
                if (t != null) t.GetComponentInChildren<Text>().text = Rest(line, 2);
                break;
            case "send":
                var go = GameObject.Find(a[1]);
                if (go == null) Console.WriteLine("error: no object " + a[1]);
                else if (a.Length > 3) go.SendMessage(a[2], Rest(line, 3));
                else go.SendMessage(a[2]);
                break;
            case "show":
                var under = a.Length > 1 ? new[] { Find(a[1]) } : _roots.Select(r => r.transform).ToArray();
                foreach (var txt in under.Where(u => u != null).SelectMany(u => u.GetComponentsInChildren<Text>()).Where(x => x.isActiveAndEnabled))
                {
                    var c = CanvasPoint(txt.rectTransform);
                    Console.WriteLine($"{PathOf(txt.transform)} ({Math.Round(c.x)}, {Math.Round(c.y)}) {txt.text?.Replace("\n", "\\n")}");
                }
                Console.WriteLine("--");
                break;
            case "quit":
                Quit();
                break;
            default:
                Console.WriteLine("error: unknown command " + a[0]);
                break;
        }
    }

    // Saves PlayerPrefs, as Unity does when the app is left, and ends.
    static void Quit()
    {
        PlayerPrefs.Save();
        Console.Out.Flush();
        Environment.Exit(0);
    }

    static Vector2 ToScreen(float x, float y) => _canvas.TransformPoint(new Vector3(x, y));

    static Vector2 CanvasPoint(RectTransform rt) => _canvas.InverseTransformPoint(rt.TransformPoint(rt.rect.center));

    static Vector2? Centre(string path)
    {
        var t = Find(path) as RectTransform;
        return t == null ? (Vector2?)null : t.TransformPoint(t.rect.center);
    }

    // A path from a scene root, "Name[2]" being the third active child of that name.
    static Transform Find(string path)
    {
        Transform cur = null;
        foreach (var seg in path.Split('/'))
        {
            var k = 0;
            var name = seg;
            var b = seg.IndexOf('[');
            if (b > 0 && seg.EndsWith("]")) { k = int.Parse(seg.Substring(b + 1, seg.Length - b - 2)); name = seg.Substring(0, b); }
            var kids = cur == null ? _roots.Where(r => r).Select(r => r.transform).Append(GameObject.Find(name)?.transform) : cur.Cast<Transform>();
            cur = kids.Where(c => c != null && c.gameObject.activeInHierarchy && c.name == name).Distinct().Skip(k).FirstOrDefault();
            if (cur == null) { Console.WriteLine("error: no " + path); return null; }
        }
        return cur;
    }

    static string PathOf(Transform t)
    {
        var parts = new List<string>();
        for (; t != null; t = t.parent)
        {
            var same = t.parent == null ? 0 : t.parent.Cast<Transform>().TakeWhile(c => c != t).Count(c => c.name == t.name && c.gameObject.activeInHierarchy);
            parts.Insert(0, same > 0 ? $"{t.name}[{same}]" : t.name);
        }
        return string.Join("/", parts);
    }
}
