using System;
using UnityEngine;

// The id.net stand-in listens on this machine, on the port given as the first argument.
int port = args.Length > 0 ? int.Parse(args[0]) : 8642;
new IdNetServer().Start(port);
Scene.Build("http://127.0.0.1:" + port + "/");
Engine.Frame();
Console.WriteLine(Host.Help);
string line;
while ((line = Console.ReadLine()) != null)
{
    Host.Run(line);
}
