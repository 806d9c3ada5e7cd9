/*
 * Code-behind for a window that extracts an embedded installer and runs it when one of two buttons
 * is pressed. RunInstaller runs ExtractEmbeddedExeTask on a background thread. Its start callback
 * shows loadingMask, and its completion starts LaunchProcessorTask on another background thread
 * with the extracted path. That task's completion hides the mask again. The callbacks arrive on
 * worker threads and reach controls only through Dispatcher.BeginInvoke. On load, the loading GIF
 * is written to the temp folder and played from there.
 */
using Launcher.Constants;
using Launcher.Helpers;
using Launcher.Tasks;
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Launcher
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by dragging with the left mouse button. It
            // must be called while that button is down, as it is in this handler.
            DragMove();
        }

        private void BtnDMC_Click(object sender, RoutedEventArgs e)
        {
            RunInstaller(Constant.EmbeddedDeployMediaCreator);
        }

        private void BtnICS_Click(object sender, RoutedEventArgs e)
        {
            RunInstaller(Constant.EmbeddedImageCastServer);
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        public void RunInstaller(string exeFullName)
        {
            ExtractEmbeddedExeTask task = new ExtractEmbeddedExeTask(exeFullName);
            task.TaskStartEvent += StartExtractExeEvent;
            task.TaskCompleteEvent += CompleteExtractExeEvent;
            task.TaskFailedEvent += FailedExtractExeEvent;
            // Background threads do not keep the process alive, so closing the window ends the
            // launcher even while extraction is still running.
            Thread t = new Thread(task.Run);
            t.IsBackground = true;
            t.Start();
        }

        private void CompleteExtractExeEvent(string exeFilePath)
        {
            // This handler runs on the extraction thread. The posted action creates the launch
            // thread from the UI thread, and Launch itself still runs off the UI thread.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {

                // A failed launch hides the mask and shows its message, as a failed extraction
                // does.
                LaunchProcessorTask task = new LaunchProcessorTask(exeFilePath);
                task.TaskCompleteEvent += LaunchProcessorComplete;
                task.TaskFailedEvent += FailedExtractExeEvent;
                Thread t = new Thread(task.Launch);
                t.IsBackground = true;
                t.Start();

            }));
        }

        private void LaunchProcessorComplete()
        {

            this.Dispatcher.BeginInvoke(new Action(() =>
            {

                loadingMask.Visibility = Visibility.Collapsed;

            }));
        }

        public void StartExtractExeEvent()
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                loadingMask.Visibility = Visibility.Visible;

            }));
        }

        public void FailedExtractExeEvent(string errorMsg)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                loadingMask.Visibility = Visibility.Collapsed;
                // The mask is collapsed before the message box opens, so the window is not left
                // covered while the user reads the error.
                MessageBox.Show(errorMsg);
            }));
        }

        /// <summary>
        /// Workaround for WPF bug that causes the video to block the application
        /// when looping.
        /// </summary>
        private void MediaEl_MediaEnded(object sender, RoutedEventArgs e)
        {
            MediaElement mediaElement = (MediaElement)sender;
            // Moving Position back to the start after MediaEnded restarts the clip so the loop
            // continues.
            mediaElement.Position = TimeSpan.FromMilliseconds(1);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            PrepareLoadingGif();
        }

        private void PrepareLoadingGif()
        {
            string path = TmpFilesHelper.SaveGifToTmpDir(Constant.LoadingGif);
            // loadingMedia plays the GIF from the extracted file's absolute path rather than from
            // the pack resource.
            loadingMedia.Source = new Uri(path);
        }
    }
}
