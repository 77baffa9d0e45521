using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using UnityEngine;

/// <summary>Marks a static void M(Play) method as the builder of a scene of the game.</summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public sealed class SceneAttribute : Attribute
{
    public readonly string Name;
    public SceneAttribute(string name) { Name = name; }
}

/// <summary>One built scene: the input a player gives over time and the texts the job shows.</summary>
public sealed class Play
{
    public readonly string Scene;
    public float Time;
    internal readonly List<(float at, Action act)> Steps = new List<(float, Action)>();
    internal readonly List<Action> EachFrameActions = new List<Action>();
    internal readonly List<(string label, Func<string> value)> Shows = new List<(string, Func<string>)>();
    public Play(string scene) { Scene = scene; }

    /// <summary>Runs the action when the scene has been played for t seconds.</summary>
    public void At(float t, Action act) { Steps.Add((t, act)); }
    /// <summary>Presses a key at t and lets it go hold seconds later.</summary>
    public void Key(float t, KeyCode key, float hold = 0.05f)
    {
        At(t, () => Input.PressKey(key));
        At(t + hold, () => Input.ReleaseKey(key));
    }
    public void EachFrame(Action act) { EachFrameActions.Add(act); }
    /// <summary>A text the job shows; its last value is printed.</summary>
    public void Show(string label, Func<string> value) { Shows.Add((label, value)); }
}

public sealed class Result
{
    public string Scene;
    public float Seconds;
    public readonly List<string> Scenes = new List<string>();
    public readonly Dictionary<string, string> ChangedPrefs = new Dictionary<string, string>();
    public readonly Dictionary<string, string> Texts = new Dictionary<string, string>();
    public float Pocket;

    public override string ToString()
    {
        var lines = new List<string>();
        lines.Add("scenes: " + string.Join(" -> ", Scenes));
        lines.Add("ended in: " + Scene + " after " + Seconds.ToString("0.0") + " s");
        lines.Add("prefs changed:");
        foreach (var kv in ChangedPrefs.OrderBy(k => k.Key)) lines.Add("  " + kv.Key + " = " + kv.Value);
        foreach (var kv in ChangedPrefs.Where(k => k.Key.EndsWith("_exp")).OrderBy(k => k.Key))
        {
            float before = Host.PrefsBefore.TryGetValue(kv.Key, out var b) ? Convert.ToSingle(b) : 0f;
            lines.Add("  level " + kv.Key + ": " + AccessData.ExptoLevel(before) + " -> " + AccessData.ExptoLevel(PlayerPrefs.GetFloat(kv.Key)));
        }
        lines.Add("coins in pocket: " + Pocket);
        lines.Add("texts:");
        foreach (var kv in Texts) lines.Add("  " + kv.Key + ": " + kv.Value);
        return string.Join(Environment.NewLine, lines);
    }
}

/// <summary>
/// Plays Unity's part: builds the named scene with its builder, runs frames, gives the scripted
/// input, goes on into a loaded scene that has a builder, and reports what the game did.
/// </summary>
public static class Host
{
    public const float Dt = 0.02f;
    public static readonly Dictionary<string, MethodInfo> Builders = typeof(Host).Assembly.GetTypes()
        .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .SelectMany(m => m.GetCustomAttributes<SceneAttribute>().Select(a => (a.Name, m)))
        .ToDictionary(p => p.Name, p => p.m);
    public static Dictionary<string, object> PrefsBefore = new Dictionary<string, object>();

    public static Play Build(string scene)
    {
        Engine.ActiveScene = scene;
        var play = new Play(scene);
        Builders[scene].Invoke(null, new object[] { play });
        return play;
    }

    /// <summary>Plays the scene (and the scenes it loads that have builders) for at most seconds of play.</summary>
    public static Result Run(string scene, float seconds = 120f)
    {
        Engine.Reset();
        UnityEngine.Random.InitState(1);
        // The game's System.Net requests (CheckInternet) go where WWW's go: WWW_REDIRECT as a proxy.
        string redirect = Environment.GetEnvironmentVariable("WWW_REDIRECT");
        if (redirect != null) WebRequest.DefaultWebProxy = new WebProxy(redirect);
        PrefsBefore = new Dictionary<string, object>(PlayerPrefs.All);
        var result = new Result();
        string loaded = null;
        Engine.SceneLoaded = name => loaded = name;
        Play play = Build(scene);
        result.Scenes.Add(scene);
        float total = 0f;
        while (total < seconds)
        {
            foreach (var step in play.Steps.Where(s => s.at <= play.Time).ToList())
            {
                play.Steps.Remove(step);
                step.act();
            }
            foreach (var act in play.EachFrameActions) act();
            Engine.Step(Dt);
            play.Time += Dt;
            total += Dt;
            foreach (var (label, value) in play.Shows)
            {
                try { string v = value(); if (v != null) result.Texts[label] = v; } catch (Exception) { }
            }
            if (loaded != null)
            {
                string next = loaded;
                loaded = null;
                result.Scenes.Add(next);
                if (!Builders.ContainsKey(next)) break;
                play = Build(next);
            }
        }
        result.Scene = Engine.ActiveScene;
        result.Seconds = total;
        result.Pocket = CoinSystem.coinInPocket;
        foreach (var kv in PlayerPrefs.All)
            if (!PrefsBefore.TryGetValue(kv.Key, out var old) || !Equals(old, kv.Value))
                result.ChangedPrefs[kv.Key] = Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture);
        foreach (var key in PrefsBefore.Keys.Where(k => !PlayerPrefs.All.ContainsKey(k)))
            result.ChangedPrefs[key] = "(deleted)";
        return result;
    }
}
