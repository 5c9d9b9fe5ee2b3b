using System;

namespace Example
{
    /// <summary>Starts a scene ("Title" unless named) and plays the typed commands until end of input or quit.</summary>
    static class Program
    {
        static void Main(string[] args)
        {
            Host.Start(args.Length > 0 ? args[0] : "Title");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (!Host.Execute(line)) break;
            }
            Host.Quit();
        }
    }
}
