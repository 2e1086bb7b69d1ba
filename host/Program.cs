using System;

// Reads commands from standard input, one per line, until quit or the end of input (see GameHost.Run).
public static class Program
{
    public static void Main()
    {
        GameHost.Boot("PlayerPrefs.json");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string output = GameHost.Run(line);
            if (output.Length > 0)
            {
                Console.WriteLine(output);
            }
            if (line.Trim() == "quit")
            {
                return;
            }
        }
    }
}
