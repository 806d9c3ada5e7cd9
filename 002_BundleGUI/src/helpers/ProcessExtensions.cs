/*
 * Finds a process's parent using Windows performance counters: the pid is mapped to its indexed
 * counter instance name, and that instance's Creating Process ID counter gives the parent pid to
 * look up.
 */
using System.Diagnostics;

namespace BundleGUI.helpers
{
	public static class ProcessExtensions
	{
		private static string FindIndexedProcessName(int pid)
		{
			var processName = Process.GetProcessById(pid).ProcessName;
			var processesByName = Process.GetProcessesByName(processName);
			string processIndexdName = null;

			for (var index = 0; index < processesByName.Length; index++)
			{
				// Instances are tried in order, e.g. three processes named app give app, app#1 and
				// app#2, each checked against the pid through ID Process.
				processIndexdName = index == 0 ? processName : processName + "#" + index;
				using (var processId = new PerformanceCounter("Process", "ID Process", processIndexdName))
				{
					if ((int)processId.NextValue() == pid)
					{
						return processIndexdName;
					}
				}
			}

			return processIndexdName;
		}

		private static Process FindPidFromIndexedProcessName(string indexedProcessName)
		{
			using (var parentId = new PerformanceCounter("Process", "Creating Process ID", indexedProcessName))
			{
				return Process.GetProcessById((int)parentId.NextValue());
			}
		}

		public static Process Parent(this Process process)
		{
			return FindPidFromIndexedProcessName(FindIndexedProcessName(process.Id));
		}
	}
}
