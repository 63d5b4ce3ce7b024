using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The main scene in this process, built by the start's own scene and prefab code (internal, so by reflection),
// as a returning player (no tutorial), enemies held until a test spawns them.
public class RulesGame
{
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

    public RulesGame()
    {
        Environment.SetEnvironmentVariable("RANK_SERVER", "http://127.0.0.1:9");
        EngineLoop.DataFolder = Directory.CreateTempSubdirectory("rules-").FullName;
        PlayerPrefs.SetString("lastPlayTime", DateTime.Now.ToString());
        PlayerPrefs.SetString("uid", "u1");
        var host = Assembly.Load("Host");
        Screen.SetResolution(720, 1280, true);
        Resources.Fallback = host.GetType("Program").GetMethod("Blank", Any).CreateDelegate<Func<string, Type, Object>>();
        host.GetType("Prefabs").GetMethod("BuildAll").Invoke(null, null);
        foreach (var r in (GameObject[])host.GetType("Scene").GetMethod("Build").Invoke(null, null)) r.SetActive(true);
        EnemyMgr.running = false;
        Frames(2);
    }

    public static void Frames(int n, float dt = 1 / 60f) { for (; n > 0; n--) EngineLoop.Step(dt); }

    // A new save for the running scene: panels closed, no airdrop due, GameData read from it.
    public static void Fresh()
    {
        foreach (var u in UIHome.inst.GetComponentsInChildren<UIBase>(true)) Object.Destroy(u.gameObject);
        PlayerPrefs.DeleteAll();
        Context.persistent = new PlayerPersistent();
        Context.persistent.lastGiftPlantTime = DateTime.Now.AddDays(1);
        GameData._angryTime = 0;
        GameData.Init();
        Frames(1);
    }

    // Sets the twelve slots (-1 locked, 0 free, else a plant level) and rebuilds the board's views from them.
    public static void Board(params int[] ids)
    {
        foreach (var h in HeroMgr.heroes)
        {
            foreach (var c in h.container.transform.Cast<Transform>().ToArray()) Object.Destroy(c.gameObject);
            h.container.transform.DetachChildren();
            h.isPot = h.isPlayingAnimation = false;
        }
        Context.persistent.heroIDs = ids.Concat(Enumerable.Repeat(-1, 12 - ids.Length)).ToArray();
        HeroMgr.initHeroes();
        Frames(3);
    }

    public static T Panel<T>() where T : Component => UIHome.inst.GetComponentsInChildren<T>().LastOrDefault();
    public static object Call(Type t, string name, object target = null, params object[] args) => t.GetMethod(name, Any).Invoke(target, args);
    public static object Get(Type t, string name, object target = null) => t.GetField(name, Any).GetValue(target);
    public static void Set(Type t, string name, object value, object target = null) => t.GetField(name, Any).SetValue(target, value);
}

[CollectionDefinition("game state", DisableParallelization = true)]
public class GameState : ICollectionFixture<RulesGame> { }
