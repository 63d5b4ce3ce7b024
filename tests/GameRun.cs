using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

// Runs the start (host/) in its own process with its own data folder, feeds it commands, and keeps what it printed.
public class GameRun
{
    public readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public readonly Dictionary<string, string> Env = new Dictionary<string, string>();
    public string Output = "";

    public GameRun() { Directory.CreateDirectory(DataDir); }

    public string Run(params string[] commands)
    {
        var dir = AppContext.BaseDirectory;
        var psi = new ProcessStartInfo("dotnet", Path.Combine(dir, "Host.dll"))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true,
            UseShellExecute = false, WorkingDirectory = dir,
        };
        psi.Environment["GAME_DATA_DIR"] = DataDir;
        foreach (var kv in Env) psi.Environment[kv.Key] = kv.Value;
        using var p = Process.Start(psi);
        var err = p.StandardError.ReadToEndAsync();
        var outp = p.StandardOutput.ReadToEndAsync();
        foreach (var c in commands) p.StandardInput.WriteLine(c);
        p.StandardInput.Close();
        if (!p.WaitForExit(300_000)) { p.Kill(true); throw new TimeoutException("the game did not end"); }
        Output = outp.Result + err.Result;
        return Output;
    }

    // The text of the first shown label whose path ends with the given path, from the last `show`.
    public string Label(string pathEnd)
    {
        var shows = Output.Split("\n--\n");
        var last = shows.Length > 1 ? shows[shows.Length - 2] : Output;
        var line = last.Split('\n').LastOrDefault(l => l.Split(' ')[0].EndsWith(pathEnd));
        if (line == null) return null;
        var close = line.IndexOf(") ");
        return close < 0 ? "" : line.Substring(close + 2).TrimEnd('\r');
    }

    // Saves a PlayerPrefs key in the data folder before the start runs (int, float or string, as the game keeps it).
    public GameRun Seed(string key, object value)
    {
        var file = Path.Combine(DataDir, "prefs.json");
        var root = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsObject() : new JsonObject { ["ints"] = new JsonObject(), ["floats"] = new JsonObject(), ["strings"] = new JsonObject() };
        var kind = value is int ? "ints" : value is float ? "floats" : "strings";
        root[kind][key] = value is int i ? JsonValue.Create(i) : value is float f ? JsonValue.Create(f) : JsonValue.Create(value.ToString());
        File.WriteAllText(file, root.ToJsonString());
        return this;
    }

    // A player who has played before: no tutorial, no offline time.
    public GameRun OldPlayer() => Seed("lastPlayTime", DateTime.Now.ToString());

    public string Prefs => File.ReadAllText(Path.Combine(DataDir, "prefs.json"));
}
