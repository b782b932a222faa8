using System;

/// <summary>
/// The start: opens the scene named on the command line, then plays the commands read from
/// standard input, one a line, printing what the screen shows after each.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Host.Open(args.Length > 0 ? args[0] : "gameplay");
        Console.WriteLine(Host.Screen());
        for (string line; (line = Console.ReadLine()) != null;)
        {
            if (line.Trim().Length > 0)
            {
                Console.WriteLine("> " + line);
                Console.WriteLine(Host.Run(line));
            }
        }
    }
}
