/*
 * Tests CmdHelper: reading the last output line of a command, and deleting a folder tree except
 * when its path holds a percent sign.
 */
using System.IO;
using Launcher.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// CmdHelper runs cmd.exe, here the stand-in in stubs/ found on PATH.
    /// </summary>
    public class CmdHelperTests
    {
        [Fact]
        public void RunCmd_GivesTheLastNonEmptyLine()
        {
            // Both echoes print, but result must keep only the last non-empty line.
            CmdHelper.RunCmd("echo first & echo second", out string result);

            Assert.Equal("second", result);
        }

        [Fact]
        public void DeleteDirectory_RemovesTheFolderWithAllItHolds()
        {
            // The last folder name holds a space and sits under a random parent, so cmd needs the
            // path quoted and separate runs never collide.
            string directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "with space");
            Directory.CreateDirectory(Path.Combine(directory, "sub"));
            File.WriteAllText(Path.Combine(directory, "file.txt"), "x");

            CmdHelper.DeleteDirectory(directory);

            Assert.False(Directory.Exists(directory));
        }

        [Fact]
        public void DeleteDirectory_RefusesAPathHoldingAPercentSign()
        {
            string parent = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string directory = Path.Combine(parent, "100%");
            Directory.CreateDirectory(directory);

            CmdHelper.DeleteDirectory(directory);

            // The refused folder is still there, so the test removes the random parent itself.
            Assert.True(Directory.Exists(directory));
            Directory.Delete(parent, true);
        }
    }
}
