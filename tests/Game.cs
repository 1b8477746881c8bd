// Runs the game through the host as a player would, each test from a clean start with its own data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
    /// <summary>
    /// Collects everything the engine prints for this game; Run measures its length before sending
    /// commands so each call returns only the text its own commands printed.
    /// </summary>
    public readonly StringWriter Output = new StringWriter();
    /// <summary>
    /// A new temp path per instance is handed to the game through GAME_DATA_PATH in the
    /// constructor, so tests never point at the same data folder.
    /// </summary>
    public readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    public Host Host;

    public Game(string scene = "main", Action before = null)
    {
        // The variable is set before statics are reset and the host starts, so anything that reads
        // it at start sees this test's folder.
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", DataPath);
        ResetStatics(typeof(MainMenu).Assembly);
        Engine.Out = Output;
        Engine.Reset();
        // Runs after statics and the engine are reset but before the scene starts, so prefs, modes
        // or seeds it sets are what the scene sees on its first frame.
        before?.Invoke();
        Host = Host.Start(scene);
    }

    // Runs the commands and returns what they printed.
    public string Run(params string[] commands)
    {
        // If the writer already holds 40 characters, Substring(40) returns only what these
        // commands added.
        int from = Output.GetStringBuilder().Length;
        foreach (string c in commands)
        {
            Host.Execute(c);
        }
        return Output.ToString().Substring(from);
    }

    public string Show()
    {
        return Run("show");
    }

    public static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// Snapshot of every writable static field of the game assembly, taken on the first call and
    /// used to restore the statics on each later one.
    /// </summary>
    static Dictionary<FieldInfo, object> initial;

    // The game's statics start anew, as in a new process.
    static void ResetStatics(Assembly assembly)
    {
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            // Open generic type definitions are skipped because their static fields can't be read
            // without type arguments.
            foreach (Type t in assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    // Constants and readonly statics are left out, so only fields the game can
                    // reassign are recorded and restored.
                    if (!f.IsLiteral && !f.IsInitOnly)
                    {
                        initial[f] = f.GetValue(null);
                    }
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> p in initial)
        {
            // Arrays are restored as clones, so a test writing into a static array changes its
            // copy and not the snapshot; the clone is shallow, and other reference values come
            // back as the same object.
            p.Key.SetValue(null, p.Value is Array ? ((Array)p.Value).Clone() : p.Value);
        }
        OnlinePlay.OnlinePlayService.Reset();
    }
}
