// The example host: starts the game at the "main" scene and runs the commands from standard input or a file.
using System;
using System.IO;

public static class HostProgram
{
    public static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Host host = Host.Start(Environment.GetEnvironmentVariable("START_SCENE") ?? "main");
        string line;
        while (!UnityEngine.Engine.QuitRequested && (line = input.ReadLine()) != null)
        {
            host.Execute(line);
        }
        UnityEngine.PlayerPrefs.Save();
        return 0;
    }
}
