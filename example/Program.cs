/*
 * Runs each input line as a Game command until quit or end of input; a thrown exception is printed
 * and reading goes on.
 */
using System;

Game game = new Game();
Console.WriteLine("StackBall: commands are " + Game.Commands);
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    if (Console.IsInputRedirected)
    {
        Console.WriteLine("> " + line);
    }
    try
    {
        game.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine(e.GetType().Name + ": " + e.Message);
    }
}
