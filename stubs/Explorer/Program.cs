// Stand-in for explorer.exe, which Utilities.Explore starts to show a folder, and for the web
// browser that Help's page address is opened with: host programs these machines lack. It opens
// nothing; it prints what it was asked to open and adds that line to explorer.log in the working
// folder. Started for an address, it has no arguments: Mono ran it as the address itself (see
// Explorer.csproj), so its own name below the working folder is the address.
using System;
using System.IO;

static class Program
{
    static void Main(string[] args)
    {
        var folder = Environment.CurrentDirectory + Path.DirectorySeparatorChar;
        var self = Environment.GetCommandLineArgs()[0];
        var opened = args.Length != 0 ? string.Join(" ", args) : self.StartsWith(folder) ? self.Substring(folder.Length) : self;
        Console.WriteLine("Explorer stand-in: " + opened);
        File.AppendAllText("explorer.log", opened + Environment.NewLine);
    }
}
