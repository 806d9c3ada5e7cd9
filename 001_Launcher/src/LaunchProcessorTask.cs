/*
 * Starts an extracted executable on a worker thread and reports through three callbacks: start
 * first, then a failure message if the file is absent, then completion. An exception from
 * Process.Start reports only failure, so completion is skipped on that path.
 */
using System;
using System.IO;

namespace Launcher
{
    public class LaunchProcessorTask
    {
        public TaskStartHandler TaskStartEvent;
        public TaskCompleteHandler TaskCompleteEvent;
        public TaskFailedHandler TaskFailedEvent;
        private string _exeFilePath;

        public LaunchProcessorTask(string exeFilePath)
        {
            _exeFilePath = exeFilePath;
        }

        public void Launch()
        {
            try
            {
                TaskStartEvent?.Invoke();
                if (File.Exists(_exeFilePath.ToString()))
                {
                    // The path is started with no arguments.
                    System.Diagnostics.Process.Start(_exeFilePath.ToString());
                } else
                {
                    TaskFailedEvent?.Invoke(string.Format("{0} file is not exist", _exeFilePath));
                }

                TaskCompleteEvent?.Invoke();
            }
            catch (Exception e)
            {
                TaskFailedEvent?.Invoke(e.Message);
            }
        }

        public delegate void TaskCompleteHandler();
        public delegate void TaskFailedHandler(string errorMsg);
        public delegate void TaskStartHandler();
    }
}
