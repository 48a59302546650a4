using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts scenes and runs commands as the Player does, each test on a save folder of its own.
public static class Game
{
    public static string start(string _scene = "PlayScene")
    {
        EngineHost.setPersistentDataPath(Path.Combine(Path.GetTempPath(), "plate-tests", Guid.NewGuid().ToString("N")));
        EngineHost.setScreen(640, 960);
        EngineHost.releaseMouse();
        Global.m_CurrentGameState = Constants.GameState.PLAYING;
        return restart(_scene);
    }

    // Starts the scene again on the same save folder, as when the app is opened again.
    public static string restart(string _scene = "PlayScene")
    {
        return capture(() => Player.Program.start(_scene));
    }

    // Runs the commands; gives all they printed.
    public static string run(params string[] _commands)
    {
        return capture(() =>
        {
            foreach (string command in _commands)
            {
                string state = Player.Program.execute(command);
                Assert.DoesNotContain("commands:", state);
                Console.WriteLine(state);
            }
        });
    }

    public static string capture(Action _action)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            _action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static string[] panels()
    {
        return GameObject.Find("Canvas").transform.Cast<Transform>().Where(t => t.gameObject.activeSelf).Select(t => t.gameObject.name).ToArray();
    }

    public static int flying(GameObject[] _pool)
    {
        return _pool.Count(o => o.activeSelf);
    }

    public static Constants.GameState state()
    {
        return Global.m_CurrentGameState;
    }

    public static GameObject find(string _name)
    {
        return Player.Program.find(_name, true);
    }
}
