/*
 * Runs commands through a hidden cmd.exe with redirected input: the command text is typed into the
 * shell followed by "&exit", and the caller blocks until cmd ends. The overload with an out
 * parameter also reads standard output. LaunchApp, DeleteDirectory and KillProcess each put one
 * quoted value into a command, and return without running anything when IsSafeArgument rejects
 * that value.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Launcher.Helpers
{
    public static class CmdHelper
    {
        /// <summary>
        /// IsSafeArgument refuses these characters. A double quote would close the surrounding
        /// quotes, % starts cmd variable expansion, and CR or LF would end the typed line early.
        /// </summary>
        private static readonly char[] UnsafeArgumentChars = new char[] { '"', '%', '\r', '\n' };

        public static void RunCmd(string cmdStr)
        {
            using (Process process = new Process())
            {
                // Appending &exit makes the interactive shell quit after the command, so
                // WaitForExit can return; without it cmd would keep waiting on stdin.
                var cmd = string.Format("{0} {1}", cmdStr, "&exit");

                process.StartInfo.FileName = "cmd.exe";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;

                process.Start();
                // Both outputs are drained, so a full pipe never stalls cmd.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();

                process.StandardInput.WriteLine(cmd);
                process.StandardInput.AutoFlush = true;

                process.WaitForExit();
            }
        }

        public static void RunCmd(string cmdStr, out string result)
        {
            result = "";
            using (Process process = new Process())
            {
                var cmd = string.Format("{0} {1}", cmdStr, "&exit");

                process.StartInfo.FileName = "cmd.exe";
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardInput = true;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                process.StartInfo.CreateNoWindow = true;

                process.Start();
                process.BeginErrorReadLine();

                process.StandardInput.WriteLine(cmd);
                process.StandardInput.AutoFlush = true;

                // Keeps the last non-empty line of output. Stderr is drained and discarded, so
                // heavy error output cannot fill its buffer and stall the process.
                StreamReader sr = process.StandardOutput;
                // The first line is taken even if it is empty; later empty lines never replace a
                // kept value.
                result = sr.ReadLine();
                while (!sr.EndOfStream)
                {
                    string r = sr.ReadLine();
                    if (r != string.Empty)
                    {
                        result = r;
                    }
                }

                process.WaitForExit();
            }
        }

        /// <summary>
        /// Null passes the check, so a wrapper then runs its command with an empty quoted value.
        /// </summary>
        private static bool IsSafeArgument(string value)
        {
            return value == null || value.IndexOfAny(UnsafeArgumentChars) < 0;
        }

        public static void LaunchApp(string appPath)
        {
            if (!IsSafeArgument(appPath))
            {
                return;
            }
            RunCmd(string.Format("\"{0}\"", appPath));
        }

        public static void DeleteDirectory(string directory)
        {
            if (!IsSafeArgument(directory))
            {
                return;
            }
            // attrib first clears the system, read-only and hidden attributes on the directory
            // itself, and the single & runs RD whatever attrib returns. For C:\x the line becomes
            // attrib -s -r -h "C:\x" & RD /S /Q "C:\x".
            RunCmd(string.Format("attrib -s -r -h \"{0}\" & RD /S /Q \"{0}\"", directory));
        }

        public static void KillProcess(string processName)
        {
            if (!IsSafeArgument(processName))
            {
                return;
            }
            // /f forces termination and /im matches by image name, so every running process with
            // that name is ended.
            RunCmd(string.Format("taskkill /f /im \"{0}\"", processName));
        }
    }
}
