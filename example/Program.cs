using System;

/// <summary>
/// The start: opens the scene named on the command line, then plays the commands read from
/// standard input, one a line, printing what the screen shows after each.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        try
        {
            Host.Open(args.Length > 0 ? args[0] : "gameplay");
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e.Message + "; scenes: gameplay, survival, levelmap, demo, lv2, lv3, ...");
            Environment.Exit(1);
        }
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
