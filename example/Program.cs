// Plays the engine's part for the room: one command a line on standard input, one line of state
// printed after each.
using System;

Room room = new Room();
string line;
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine(room.Run(line));
}
