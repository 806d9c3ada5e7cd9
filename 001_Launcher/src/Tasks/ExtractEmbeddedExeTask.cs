/*
 * Copies an installer embedded in the assembly's manifest resources into its own folder under the
 * user temp path, and reports the copy's full path through callbacks. Run fires the start callback
 * first, recreates the folder empty, streams the resource into the file and then fires completion.
 * Any exception ends with the failure callback instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Launcher.Tasks
{
    public class ExtractEmbeddedExeTask
    {
        private const string EMBEDDED_PREFIX = "Launcher.Resources.Installers";
        private string _exeFullName;
        public TaskStartHandler TaskStartEvent;
        public TaskCompleteHandler TaskCompleteEvent;
        public TaskFailedHandler TaskFailedEvent;

        public ExtractEmbeddedExeTask(string exeFullName)
        {
            _exeFullName = exeFullName;
        }

        public void Run() {
            try
            {
                TaskStartEvent?.Invoke();

                // For ImageCastServer.exe the resource name is
                // Launcher.Resources.Installers.ImageCastServer.exe. The folder is
                // RapidDeployLauncher.tmp\ImageCastServer, named after the part before the first
                // dot.
                var resourceToLookFor = string.Format("{0}.{1}", EMBEDDED_PREFIX, _exeFullName);
                string tmpDirName = _exeFullName.Split('.')[0];
                var dirPath = Path.Combine(Path.GetTempPath(), "RapidDeployLauncher.tmp", tmpDirName);
                // Deleting the folder removes files left from a previous run. If one is still
                // open, Delete throws and the failure callback gets the message.
                if (Directory.Exists(dirPath))
                {
                    Directory.Delete(dirPath, true);
                }
                Directory.CreateDirectory(dirPath);
                string tmpFilePath = Path.Combine(dirPath, _exeFullName);
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceToLookFor))
                using (FileStream fileStream = new FileStream(tmpFilePath, FileMode.Create))
                {
                    stream?.CopyTo(fileStream);
                    System.Threading.Thread.Sleep(1000);
                }

                TaskCompleteEvent?.Invoke(tmpFilePath);
            } catch (Exception e)
            {
                TaskFailedEvent?.Invoke(e.Message);
            }
        }

        public delegate void TaskCompleteHandler(string exePath);
        public delegate void TaskFailedHandler(string errorMsg);
        public delegate void TaskStartHandler();
    }

}
