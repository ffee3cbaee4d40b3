// Starts the game as the Unity player would, then reads a command a line from standard input.
using System;

var host = new Host();
Console.Write(host.Output());
string line;
while (!host.Quit && (line = Console.ReadLine()) != null)
{
    if (line.Trim() == "quit") break;
    Console.Write(host.Run(line));
}
