/*
 * Collects shared literal values: command-line switch texts and fixed details of the distributed
 * product, such as its manufacturer, product name, process name, package id, web addresses and
 * required space.
 */
namespace BundleGUI.Constants
{
    public static class CommandArg
    {
        public static string Silent = "/S";
        public static string Install = "/Install";
        public static string UpgradeInstall = "/Upgrade";
        public static string Uninstall = "/Uninstall";

        public static string AutoUpdate = "/AutoUpdate";
        public static string NoProgressMessage = "/NoProgressMessage";
        public static string HideProgressMessage = "/HideProgressMessage";

        /// <summary>
        /// These texts end in '=' and so serve as prefixes of name=value switches, unlike the bare
        /// flags above.
        /// </summary>
        public static string InstallFolder = "/InstallFolder=";
        public static string OutputFile = "/OutputFile=";
        public static string Language = "/Language=";
        public static string RemainLagacy = "/RemainLegacy=";
    }

    /// <summary>
    /// Has no access modifier, so unlike CommandArg it is internal to the assembly.
    /// </summary>
    static class NJDistribution
    {
        public static string Manufactor = "Melnonia";
        public static string Product = "ImageCast Server";
		public static string ProcessName = "ImageCast.exe";
        public static string MainPackageId = "ImageCastServer";
        public static string SupportUrl = "https://www.melnonia.example";
		public static string HomeUrl = "https://www.melnonia.example";
        public static string NewsUrl = "https://www.melnonia.example";

        public static string TelemetryUrlFormat = "";
        public static int RequiredSpace = 350;
    }
}
