/*
 * Tests the chain in which an embedded installer is extracted to the temp directory and the launch
 * task is started from the extraction's completion handler, with every event recorded in order.
 * The other tests check the failure paths. A missing executable reports a failure and still
 * completes, while an unusable resource name fails without completing.
 */
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Launcher;
using Launcher.Constants;
using Launcher.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The extraction and launch tasks, joined as MainWindow2 joins them.
    /// </summary>
    public class LauncherTaskTests
    {
        [Fact]
        public void ChoosingAnInstaller_ExtractsAndStartsIt()
        {
            var events = new List<string>();
            string extracted = null;
            var extract = new ExtractEmbeddedExeTask(Constant.EmbeddedImageCastServer);
            extract.TaskStartEvent += () => events.Add("start");
            extract.TaskFailedEvent += errorMsg => events.Add("failed: " + errorMsg);
            // The launch starts inside this handler, so "launched" can only follow "complete".
            extract.TaskCompleteEvent += exePath =>
            {
                events.Add("complete");
                extracted = exePath;
                var launch = new LaunchProcessorTask(exePath);
                launch.TaskCompleteEvent += () => events.Add("launched");
                launch.TaskFailedEvent += errorMsg => events.Add("launch failed: " + errorMsg);
                launch.Launch();
            };

            // The asserts below rely on Run having raised its events by the time it returns.
            extract.Run();

            Assert.Equal(new[] { "start", "complete", "launched" }, events);
            // The file lands in an ImageCastServer folder under Constant.TmpDirName in the temp
            // directory and keeps the resource's file name.
            Assert.Equal(Path.Combine(Path.GetTempPath(), Constant.TmpDirName, "ImageCastServer",
                Constant.EmbeddedImageCastServer), extracted);
            // The copy must match the manifest resource byte for byte, and the resource must be
            // non-empty, so an empty file cannot pass.
            using (var resource = typeof(ExtractEmbeddedExeTask).Assembly.GetManifestResourceStream(
                "Launcher.Resources.Installers." + Constant.EmbeddedImageCastServer))
            {
                var bytes = new MemoryStream();
                resource.CopyTo(bytes);
                Assert.NotEmpty(bytes.ToArray());
                Assert.Equal(bytes.ToArray(), File.ReadAllBytes(extracted));
            }
            string log = extracted + ".log";
            // The log beside the executable appears only after launch, so the test polls up to 100
            // times at 100 ms, about ten seconds, until it has content.
            for (int i = 0; i < 100 && !(File.Exists(log) && File.ReadAllText(log).Length > 0); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("ImageCastServer.exe started", File.ReadAllText(log).Trim());
        }

        [Fact]
        public void LaunchOfAMissingFile_FailsThenCompletes()
        {
            var events = new List<string>();
            string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe");
            var launch = new LaunchProcessorTask(missing);
            launch.TaskFailedEvent += errorMsg => events.Add(errorMsg);
            launch.TaskCompleteEvent += () => events.Add("complete");

            launch.Launch();

            // The message is the path followed by fixed text, and TaskCompleteEvent still fires
            // after the failure.
            Assert.Equal(new[] { missing + " file is not exist", "complete" }, events);
        }

        [Fact]
        public void ExtractionOfAnUnusableName_FailsWithoutCompleting()
        {
            var events = new List<string>();
            // The null character makes the name unusable as a file path.
            var extract = new ExtractEmbeddedExeTask("Image\0Cast.exe");
            extract.TaskFailedEvent += errorMsg => events.Add(errorMsg);
            extract.TaskCompleteEvent += exePath => events.Add("complete");

            extract.Run();

            // Exactly one event must arrive, and it must be a non-empty failure message rather
            // than completion.
            Assert.NotEmpty(Assert.Single(events));
            Assert.NotEqual("complete", events[0]);
        }
    }
}
