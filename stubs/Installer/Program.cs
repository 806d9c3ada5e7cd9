// Stand-in for the maker's two setup programs, DeployMediaCreator.exe and ImageCastServer.exe,
// which cannot be had here. It installs nothing: started, it names its own file on standard
// output and in "<its own full path>.log", and exits 0.
using System;
using System.IO;
using System.Reflection;

namespace Installer
{
    public static class Program
    {
        public static int Main()
        {
            string path = Assembly.GetEntryAssembly().Location;
            string line = string.Format("{0} started", Path.GetFileName(path));
            Console.WriteLine(line);
            File.WriteAllText(path + ".log", line + Environment.NewLine);
            return 0;
        }
    }
}
