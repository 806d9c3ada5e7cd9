using System.Linq;

namespace BundleGUI.Enums
{
    /// <summary>
    /// Absent is explicitly zero, so a default value means nothing was detected.
    /// </summary>
    public enum DetectionState
    {
        Absent = 0,

        Present,

        Newer
    }

    public enum InstallationState
    {
        /// <summary>
        /// Class is initializing.
        /// </summary>
        Initializing,

        /// <summary>
        /// Bundle is performing detection phase. Useful for showing the right state of the progress bar.
        /// </summary>
        Detecting,

        /// <summary>
        /// UI is waiting for directive from user. Useful for queuing silent installation.
        /// </summary>
        Waiting,

        /// <summary>
        /// Bundle is performing plan phase. Useful for showing the right state of the progress bar.
        /// </summary>
        Planning,

        /// <summary>
        /// Bundle is applying plan and performing install/uninstall/repair phases. Useful for showing
        /// the right state of the progress bar.
        /// </summary>
        Applying,

        /// <summary>
        /// Bundle is all done installing, but bootstrapper is not quitting yet.
        /// </summary>
        Applied,

        /// <summary>
        /// Installation goes error
        /// </summary>
        Failed
    }

    /// <summary>
    /// Unknown comes first, so a default value means no update check has started.
    /// </summary>
    public enum UpdateState
    {
        /// <summary>
        /// UI is being initialized.
        /// </summary>
        Unknown,

        /// <summary>
        /// UI is initializing the pieces to check for update.
        /// </summary>
        Initializing,

        /// <summary>
        /// UI is actively checking for an update.
        /// </summary>
        Checking,

        /// <summary>
        /// UI detects there is no update available.
        /// </summary>
        Current,

        /// <summary>
        /// UI detects there is an update available.
        /// </summary>
        Available,

        /// <summary>
        /// UI had a failure.
        /// </summary>
        Failed
        
    }
}
