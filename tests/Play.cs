using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's host, from clean saved data and a new scene.
/// </summary>
public abstract class Play
{
    protected Host host;

    protected string StartGame(bool clean = true)
    {
        if (clean)
        {
            PlayerPrefs.DeleteAll();
        }
        UnityEngine.Random.InitState(7);
        host = new Host(null);
        host.Wait(3.5f);
        return host.Screen();
    }

    protected string Do(params string[] commands)
    {
        string screen = null;
        foreach (string command in commands)
        {
            screen = host.Run(command);
        }
        return screen;
    }

    /// <summary>
    /// Releases the bridge that stands ready at this length, and lets the road play it out.
    /// </summary>
    protected string Release(float length)
    {
        Bridge bridge = UnityEngine.Object.FindObjectsOfType<Bridge>().Last();
        bridge.endGo.transform.localPosition = bridge.bridgeType == BridgeType.LeftToRight ? new Vector3(0, 0, length) : new Vector3(-length, 0, 0);
        bridge.EndStretchBrige(length);
        return Do("wait 2.5");
    }

    /// <summary>
    /// Crosses the three gaps of the first stage (4, 5 and 6) by holding the touch.
    /// </summary>
    protected string CompleteFirstLevel()
    {
        return Do("click start", "hold 1.5", "wait 2.5", "hold 1.86", "wait 2.5", "hold 2", "wait 2.5");
    }

    protected static string Log(Action action)
    {
        TextWriter error = Console.Error;
        StringWriter log = new StringWriter();
        Console.SetError(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetError(error);
        }
        return log.ToString();
    }
}
