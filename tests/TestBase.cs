using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine stand-in and the game's singletons are process-wide, as in a game run: tests run
/// one at a time, on PlayerPrefs of their own under a temporary folder.
/// </summary>
public abstract class TestBase
{
    static TestBase()
    {
        string dir = Path.Combine(Path.GetTempPath(), "noodle-tests-" + Environment.ProcessId);
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", dir);
    }

    protected TestBase()
    {
        PlayerPrefs.DeleteAll();
        I18N.Instance().Language = Locale.zh;
        AndroidManager.PF = AndroidPF.MM;
        AndroidManager.SetPaid(false);
        CmBillingAndroid.SetPaid(false);
        Engine.quit = false;
        Time.timeScale = 1;
        UnityEngine.Random.InitState(7);
    }

    /// <summary>Loads a scene of the example host and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        Scenes.Register();
        Application.LoadLevel(scene);
        Engine.Frame();
    }

    /// <summary>Runs the example's typed commands and returns what they print.</summary>
    protected static string Type(params string[] lines)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { foreach (string line in lines) Program.Run(line); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>Runs a test that buys furniture, then puts the save's furniture back for the next tests.</summary>
    protected static void KeepingFurniture(Action test)
    {
        var furniture = new System.Collections.Generic.Dictionary<int, ShopitemModel>(SaveDataManager.Instance.currentFurnitureDictionary);
        try { test(); }
        finally { SaveDataManager.Instance.currentFurnitureDictionary = furniture; }
    }

    protected static bool Active(string name) => GameObject.Find(name) != null;
}
