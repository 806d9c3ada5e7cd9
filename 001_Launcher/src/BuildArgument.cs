/*
 * Holds the fixed launcher name and version string; MainWindow2 shows the version on its label.
 */
using System;

namespace Launcher
{
    public class BuildArgument
    {
        public const string Name = "Melnonia Rapid Deploy Setup Launcher";
        public const string Version = "5.1.2.762";
    }
}
