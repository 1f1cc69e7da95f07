/*
 * Each test plays the game from its start, as the host does, on a data folder of its own. The
 * stand-in's state is global, so the tests run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    protected readonly string Folder = Path.Combine(Path.GetTempPath(), "katamari-test-" + Guid.NewGuid().ToString("N"));

    protected Play()
    {
        Engine.Out = s => { };
        KatamariManager.Move = 0;
        KatamariManager.Dash_chk = false;
        GameMangaer.Katamari_Stg = 1;
        DateManager.Stg_Serect = 1;
        DateManager.New_Wakusei = 0;
        DateManager.Ad_move = false;
        DateManager.Gacha_List.Clear();
        DateManager.Gacha_New.Clear();
        Host.Start(Folder);
    }

    /// <summary>Runs the host's commands in turn and returns all they printed; an error the game
    /// printed fails the test.</summary>
    protected static string Run(params string[] commands)
    {
        string said = string.Concat(commands.Select(Host.Run));
        Assert.DoesNotContain("[error]", said);
        return said;
    }

    /// <summary>The text shown at path.</summary>
    protected static string TextAt(string path)
    {
        return GameObject.Find(path).GetComponent<UnityEngine.UI.Text>().text;
    }

    /// <summary>Whether the object at path is active (GameObject.Find only finds active ones).</summary>
    protected static bool Shown(string path)
    {
        return GameObject.Find(path) != null;
    }

    /// <summary>Quits as the app does, then starts again on the same data folder.</summary>
    protected void Restart()
    {
        Run("quit");
        Host.Start(Folder);
    }

    public void Dispose()
    {
        Engine.Out = Console.WriteLine;
        if (Directory.Exists(Folder))
        {
            Directory.Delete(Folder, true);
        }
    }
}
