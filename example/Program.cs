/*
 * The start: plays the engine's part. It builds the scenes, loads scene 0 and then runs the
 * commands read from standard input, one a line, until "quit" or the end of input.
 */
public static class Program
{
    public static void Main()
    {
        Game.Start();
        for (string line; (line = System.Console.ReadLine()) != null && Game.Run(line);) { }
    }
}
