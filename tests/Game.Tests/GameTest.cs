using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a new engine, new saved data and new game state, with the example's scenes
/// registered and the log captured.
/// </summary>
public abstract class GameTest
{
    protected readonly StringWriter log = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        foreach (FieldInfo field in typeof(Constants).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (field.IsLiteral || field.IsInitOnly) continue;
            field.SetValue(null, field.FieldType == typeof(string) ? "" : field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        Constants.Selected_Level = 1;
        Constants.CachedServerData_GangBO = new GangBO();
        SwitchScreenScript.Target = "Menu";
        Scenes.Register();
        Console.SetOut(log);
    }

    /// <summary>
    /// Loads the scene and runs its first frame, so its scripts have started.
    /// </summary>
    protected static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Step();
        Engine.Step();
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    /// <summary>
    /// How often the log holds the text.
    /// </summary>
    protected int LogCount(string text)
    {
        string all = log.ToString();
        return (all.Length - all.Replace(text, "").Length) / text.Length;
    }
}
