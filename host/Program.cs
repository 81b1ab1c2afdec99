// The start: builds the scene, then runs the game from commands typed one a line.
using System;
using System.Reflection;
using DiscoDave;
using UnityEngine;

var config = BuildConfigType.Release;
int at = Array.IndexOf(args, "--config");
if (at >= 0 && at + 1 < args.Length)
{
    config = Enum.Parse<BuildConfigType>(args[at + 1], true);
}

var session = HostSession.Start(config);
session.Run("show");
string line;
while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected)
    {
        Console.WriteLine("> " + line);
    }
    try
    {
        session.Run(line);
    }
    catch (Exception e)
    {
        // A script error does not stop the player, as in Unity: it is reported and play goes on.
        Console.WriteLine("error: " + ((e as TargetInvocationException)?.InnerException ?? e));
    }
}
if (!EngineHost.QuitRequested)
{
    session.Run("quit");
}
