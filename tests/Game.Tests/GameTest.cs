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

    /// <summary>
    /// Plays mission `level` in Level1 for `seconds` and shows the results as gameplay leaves them.
    /// </summary>
    protected static LevelWinFail Finish(int level, bool lost, float seconds = 25)
    {
        Load("Level1");
        Engine.Run(seconds);
        Constants.Selected_Level = level;
        LevelInfoManager.Instance.SelectedSniperLevel = level;
        return ShowResults(lost);
    }

    /// <summary>
    /// The gameplay's outcome in the loaded level, after 10 shots with 3 headshots: the results show.
    /// </summary>
    protected static LevelWinFail ShowResults(bool lost)
    {
        Constants.CashReward = 200;
        Constants.Level_XP = 150;
        Constants.HeadShots = 3;
        Constants.Bullet_Fired = 10;
        Constants.isGameOver = lost;
        GameObject.Find(Application.loadedLevelName).transform.FindChild("LevelWinFail").gameObject.SetActive(true);
        return Find<LevelWinFail>();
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
