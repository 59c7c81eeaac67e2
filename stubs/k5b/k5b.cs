// Stand-in for k5b.exe, the logic compiler that lies in the host's program folder and that the
// Driver Simulation wizard runs on an unzipped logic project: `k5b UPDEXT <folder>` (update the
// variables from the host project) and `k5b BUILD <folder>` (compile). The real compiler can't be
// had here: this one only checks that the folder holds a logic project (appli.k5p), says what it
// was asked and leaves the project as it is, so that the wizard's run goes on.
using System;
using System.IO;

static class K5b
{
    static int Main(string[] args)
    {
        if (args.Length < 2 || (args[0] != "UPDEXT" && args[0] != "BUILD"))
        {
            Console.WriteLine("usage: k5b.exe UPDEXT|BUILD <project folder>");
            return 2;
        }
        if (!File.Exists(Path.Combine(args[1], "appli.k5p")))
        {
            Console.WriteLine("k5b: no logic project in " + args[1]);
            return 1;
        }
        Console.WriteLine("k5b {0}: {1}", args[0], args[1]);
        return 0;
    }
}
