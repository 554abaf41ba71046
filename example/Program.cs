// The example host: starts the game at scene 0 with the data folder given as the first argument,
// then takes the player's actions from standard input, one a line, printing the screen after each.
using System;

Host.Setup(args[0]);
Console.Write(Host.Open(Host.Scenes[0]));
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.Write(Host.Act(line));
}
