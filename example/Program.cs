using System;
using UnityEngine;

Scene.Build();
Engine.Frame();
Console.WriteLine(Host.Help);
string line;
while ((line = Console.ReadLine()) != null)
{
    Host.Run(line);
}
