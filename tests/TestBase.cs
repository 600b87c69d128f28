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
    }
}
