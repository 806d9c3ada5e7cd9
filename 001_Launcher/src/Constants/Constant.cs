/*
 * Fixed names for the two embedded installers, the loading GIF and the temp folder, kept as string
 * constants for the windows and helpers.
 */
namespace Launcher.Constants
{
    public sealed class Constant
    {
        public const string TmpDirName = "RapidDeployLauncher.tmp";
        public const string EmbeddedDeployMediaCreator = "DeployMediaCreator.exe";
        public const string EmbeddedImageCastServer = "ImageCastServer.exe";
        public const string LoadingGif = "loading.gif";
    }
}
