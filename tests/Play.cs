using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scene: the engine is one process-wide world, so tests run one at a time.
/// The scene's IDNET, which lives once per process, talks to one id.net stand-in for the run.
/// </summary>
static class Play
{
    public static readonly IdNetServer Server = new IdNetServer();
    public static readonly int Port = FreePort();
    public static readonly string Address = "http://127.0.0.1:" + Port + "/";

    static Play()
    {
        Server.Start(Port);
    }

    static int FreePort()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    /// <summary>Loads the scene and plays its first frame; returns what the game printed.</summary>
    public static string Load()
    {
        Scene.Build(Address);
        return Run();
    }

    /// <summary>A request straight to the stand-in, as another client of the service would send it.</summary>
    public static string Post(string path, string json)
    {
        return new WWW(Address + path, Encoding.UTF8.GetBytes(json), new Dictionary<string, string> { ["Content-Type"] = "application/json" }).text;
    }

    /// <summary>Registers a player with the service and logs in: the login's JSON.</summary>
    public static string SignUp(string email, string nickname)
    {
        Post("api/user_data/register", $"{{\"email\":\"{email}\",\"nickname\":\"{nickname}\",\"password\":\"pw\"}}");
        return Post("api/user_data/login", $"{{\"app_id\":\"example-app\",\"login\":\"{email}\",\"password\":\"pw\"}}");
    }

    /// <summary>Runs the host's commands and one more frame; returns what the game printed.</summary>
    public static string Run(params string[] commands)
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                Host.Run(command);
            }
            Engine.Frame();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    public static bool Shows(string text)
    {
        return Engine.Drawn.Any(d => d.Text == text);
    }

    public static bool Active(string screen)
    {
        return GameObject.Find(screen).GetComponent<MenuScreen>().Active;
    }
}
