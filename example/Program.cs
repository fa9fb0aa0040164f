// The example: the game hosted in a console, played by typed commands (see README.md).
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Host host = new Host(args.Length > 0 ? args[0] : "game.prefs");
        Console.WriteLine(host.Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string screen = host.Run(line);
            if (screen == null)
            {
                break;
            }
            Console.WriteLine(screen);
        }
    }
}
