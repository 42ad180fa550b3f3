/*
 * Command-line driver that loads arguments into Globel's static fields, runs one of its jobs and
 * prints the result. The argument count and first word pick the branch, and any other shape prints
 * usage and exits with 2.
 */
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
            // GetRotate reads Width and Height as shared static state, so they are set before the
            // call.
            Globel.Width = int.Parse(args[1]);
            Globel.Height = int.Parse(args[2]);
            Console.WriteLine(Globel.GetRotate(new Rectangle(int.Parse(args[3]), int.Parse(args[4]), int.Parse(args[5]), int.Parse(args[6]))));
            return 0;
        }
        if (args.Length == 1 && args[0] == "com")
        {
            Globel.ReadComSet();
            Console.WriteLine("CurrCom={0} CurrBaudRateIndex={1} CurrPackT={2} CurrPackW={3}", Globel.CurrCom, Globel.CurrBaudRateIndex, Globel.CurrPackT, Globel.CurrPackW);
            return 0;
        }
        // Five arguments mean save: the port, the baud index, then the head and end values held in
        // CurrPackT and CurrPackW.
        if (args.Length == 5 && args[0] == "com")
        {
            Globel.CurrCom = args[1];
            Globel.CurrBaudRateIndex = int.Parse(args[2]);
            Globel.CurrPackT = args[3];
            Globel.CurrPackW = args[4];
            Globel.WriteComset();
            Console.WriteLine("saved to Config/Terminal.ini");
            return 0;
        }
        Console.Error.WriteLine("usage: Example rotate WIDTH HEIGHT X Y W H | com [PORT BAUDINDEX HEAD END]");
        return 2;
    }
}
