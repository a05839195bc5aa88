using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the player does: the player's scenes, the frame loop, and saves in a folder of
/// the test's own.
/// </summary>
public abstract class GameTest : IDisposable
{
    private readonly string m_saves = Directory.CreateTempSubdirectory().FullName;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", m_saves);
        Scenes.Register();
    }

    public void Dispose()
    {
        Directory.Delete(m_saves, true);
    }

    protected static GameManager Game
    {
        get { return Util.Singleton<GameManager>.Instance; }
    }

    /// <summary>
    /// A new run of the program: the game's instances go and it starts again from Launch, up to
    /// the main menu.
    /// </summary>
    protected static void NewRun()
    {
        foreach (Type type in typeof(GameManager).Assembly.GetTypes())
        {
            for (Type owner = type; owner != null; owner = owner.BaseType)
            {
                foreach (FieldInfo field in owner.GetFields(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.FieldType == type))
                {
                    field.SetValue(null, null);
                }
            }
        }
        PlayerLoop.Boot("Launch");
        Frames(2);
    }

    /// <summary>
    /// A run from a save made with the given changes; the tutorial is done unless they say otherwise.
    /// </summary>
    protected static void RunFromSave(Action<UserInfo> change)
    {
        NewRun();
        Game.m_UserInfo.GuidStap = 1;
        change(Game.m_UserInfo);
        Util.Singleton<SaveDataManager>.Instance.SaveData();
        NewRun();
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PlayerLoop.Step();
        }
    }

    protected static void Wait(float seconds)
    {
        Frames((int)Math.Round(seconds / PlayerLoop.FrameTime));
    }

    /// <summary>
    /// The first component of that type in the scene, active or not.
    /// </summary>
    protected static T Find<T>() where T : Component
    {
        return PlayerLoop.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    }

    /// <summary>
    /// A press on a button, or any call by name, then one frame.
    /// </summary>
    protected static void Click<T>(string method) where T : Component
    {
        Assert.True(PlayerLoop.Call(Find<T>(), method));
        PlayerLoop.Step();
    }

    protected static string LastSound()
    {
        AudioSource source = Find<AudioSource>();
        return source.lastPlayed == null ? null : source.lastPlayed.name;
    }
}
