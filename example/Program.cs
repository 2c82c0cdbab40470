using System;

/// <summary>
/// Plays the game in place of the Unity player: dotnet run --project example -- [LEVEL], then one
/// command a line (tap NAME, drag NAME X Y, wait SECONDS, show NAME, # comment).
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Player.Start(args.Length > 0 ? int.Parse(args[0]) : 1);
        string line;
        while (Player.Playing && (line = Console.ReadLine()) != null)
        {
            Player.Run(line);
        }
        Console.WriteLine(Player.Playing ? "End of input: the run ends" : "Level 0 is the home menu, which has no script here: the run ends");
    }
}
