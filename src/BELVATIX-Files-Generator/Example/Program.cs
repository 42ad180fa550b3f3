using System;
using System.Drawing;
using RenreDor;

// Plays the caller's part: the program sets Globel's state and calls its jobs.
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length == 7 && args[0] == "rotate")
        {
            Globel.Width = int.Parse(args[1]);
            Globel.Height = int.Parse(args[2]);
            Console.WriteLine(Globel.GetRotate(new Rectangle(int.Parse(args[3]), int.Parse(args[4]), int.Parse(args[5]), int.Parse(args[6]))));
            return 0;
        }
        Console.Error.WriteLine("usage: Example rotate WIDTH HEIGHT X Y W H");
        return 2;
    }
}
