using System;
using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Setup
{
    /// <summary>The game's saved data goes to a fresh folder for this test run.</summary>
    [ModuleInitializer]
    internal static void Init()
    {
        string dir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("GAME_DATA", dir);
    }

    /// <summary>Forgets what earlier tests saved and starts the managers as ProjectEntry does.</summary>
    internal static void FreshManagers()
    {
        PlayerPrefs.DeleteAll();
        SingerObject<ItemManager>.inst.Init();
        SingerObject<SkinManager>.inst.Init();
        SingerObject<TaskManager>.inst.Init();
        SingerObject<MoneyManager>.inst.Init();
        SingerMonoObject<SoundManager>.inst.Init();
        SingerObject<ShakeManager>.inst.Init();
        if (CacheDate.instance == null)
        {
            new GameObject("CacheDate").AddComponent<CacheDate>();
        }
    }
}
