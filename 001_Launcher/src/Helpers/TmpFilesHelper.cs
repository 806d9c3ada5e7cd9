/*
 * Writes pack resources of the launcher into a fixed folder under the machine-wide TMP directory
 * and returns their paths. GetTmpFilesPath creates that folder on demand, and the other methods go
 * through it. The loading GIF is kept once written, while dependency files are rewritten on every
 * call.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.IO.Packaging;
using System.Windows;

namespace Launcher.Helpers
{
    public class TmpFilesHelper
    {
        /// <summary>
        /// Read from the machine-level environment rather than the current user's;
        /// ExtractEmbeddedExeTask uses Path.GetTempPath instead, which follows the user's setting.
        /// </summary>
        private static string WIN_TEMP = Environment.GetEnvironmentVariable("TMP",
            EnvironmentVariableTarget.Machine);

        public static string GetTmpFilesPath()
        {
            string tmpFilesPath = Path.Combine(WIN_TEMP, "RapidDeployLauncher.tmp");
            if (!Directory.Exists(tmpFilesPath))
            {
                Directory.CreateDirectory(tmpFilesPath);
            }
            return tmpFilesPath;
        }

        public static void DeleteTmpDir()
        {
            // Calling GetTmpFilesPath here creates the folder if it is absent, so the existence
            // check then passes and the whole tree is removed.
            string tmpFilesPath = GetTmpFilesPath();
            if (Directory.Exists(tmpFilesPath))
            {
                Directory.Delete(tmpFilesPath, true);
            }
        }

        public static string SaveGifToTmpDir(string gifName)
        {
            var gifPath = Path.Combine("{0}\\{1}", GetTmpFilesPath(), gifName);
            // An existing file is returned as is, so the GIF is decoded and written only the first
            // time.
            if (File.Exists(gifPath))
            {
                return gifPath;
            }
            using (System.IO.Stream stream = Application.GetResourceStream(new Uri("pack://application:,,,/Launcher;component/Resources/Images/" + gifName, UriKind.RelativeOrAbsolute)).Stream)
            {
                // The resource is decoded through System.Drawing and saved again in GIF format,
                // not copied byte for byte.
                Bitmap bitmap = new Bitmap(stream);
                bitmap.Save(gifPath, ImageFormat.Gif);
                bitmap.Dispose();
            }
            return gifPath;
        }

        public static string CopyDepFilesIntoTmpDir(string fileName)
        {
            var filePath = string.Format("{0}\\{1}", GetTmpFilesPath(), fileName);
            // Unlike the GIF, any previous copy is deleted so the resource is written fresh on
            // each call.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            using (System.IO.Stream stream = Application.GetResourceStream(new Uri(string.Format("pack://application:,,,/Launcher;component/Resources/Others/{0}", fileName), UriKind.RelativeOrAbsolute)).Stream)
            {
                byte[] bytes = new byte[stream.Length];
                stream.Read(bytes, 0, bytes.Length);
                stream.Seek(0, SeekOrigin.Begin);
                System.IO.File.WriteAllBytes(filePath, bytes);
            }
            return filePath;
        }
    }
}
