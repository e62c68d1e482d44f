// Host example: the program. It registers the three scenes, loads scene 0 and runs frames, reading
// one command a line from standard input (a piped file works) until quit, end of input or
// Application.Quit.
using System;
using UnityEngine;

namespace Example
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Scenes.Register();
            try
            {
                Host.LoadScene(0);
            }
            catch (Exception e)
            {
                Host.ReportException(e);
            }
            Commands.Frame();
            string line;
            while (!Commands.Finished && !Host.QuitRequested && (line = Console.ReadLine()) != null)
            {
                string output = Commands.Execute(line);
                if (output.Length > 0)
                {
                    Console.WriteLine(output);
                }
            }
            if (!Commands.Finished)
            {
                Console.WriteLine("Exceptions: " + Host.ExceptionCount);
            }
            return 0;
        }
    }
}
