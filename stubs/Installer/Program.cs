// Stand-in for the product's Installer.exe, Clean.exe and Uninstaller.exe: other programs of the
// product that this repository does not hold. CI_Build copies them as installer templates and
// reads their file versions; run, each only says what it is.
using System;
using System.Reflection;

[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

static class Program
{
    static int Main()
    {
        Console.WriteLine(Assembly.GetExecutingAssembly().GetName().Name + " stand-in: installs nothing.");
        return 0;
    }
}
