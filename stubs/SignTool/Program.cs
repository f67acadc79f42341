// Stand-in for the code-signing program (signtool) that Utilities.Sign starts: a host program
// these machines lack. It signs nothing; it succeeds when the file named last exists.
using System;
using System.IO;

static class Program
{
    static int Main(string[] args)
    {
        string fileName = args.Length == 0 ? "" : args[args.Length - 1].Trim('"');
        if (!File.Exists(fileName))
        {
            Console.Error.WriteLine("SignTool stand-in: file not found: " + fileName);
            return 1;
        }
        Console.WriteLine("SignTool stand-in: " + fileName + " left as it is.");
        return 0;
    }
}
