/*
 * Code-behind for a second launcher window with the same flow as MainWindow. A button runs
 * ExtractEmbeddedExeTask on a background thread, and its completion starts LaunchProcessorTask on
 * another. loadingMask is shown on start and hidden when the launch completes or either task
 * fails. Worker-thread callbacks reach controls only through Dispatcher.BeginInvoke. On load, the
 * window also takes its close-button text from the selected language dictionary and shows the
 * build version.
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
    /// Interaction logic for MainWindow2.xaml
    /// </summary>
    public partial class MainWindow2 : Window
    {
        public MainWindow2()
        {
            InitializeComponent();
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove must be called while the left button is down, which holds inside this
            // MouseLeftButtonDown handler.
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
            // As a background thread, extraction does not keep the process running once the window
            // is closed.
            Thread t = new Thread(task.Run);
            t.IsBackground = true;
            t.Start();
        }

        private void CompleteExtractExeEvent(string exeFilePath)
        {
            // The completion callback arrives on the extraction thread. The posted action builds
            // the launch thread on the UI thread, while Launch runs on that new thread.
            this.Dispatcher.BeginInvoke(new Action(() =>
            {

                LaunchProcessorTask task = new LaunchProcessorTask(exeFilePath);
                // A missing executable or a failed Process.Start hides the mask and reaches the
                // user; completion also fires after the missing-file report.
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
                // The mask is collapsed first, so the window is not left covered while the error
                // is shown.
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
            // Setting Position back to 1 ms on MediaEnded restarts playback so the animation keeps
            // looping.
            mediaElement.Position = TimeSpan.FromMilliseconds(1);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ResourceDictionary res = Localization.GetResourceDict();
            // The text is read straight from the cached dictionary, which is not merged into this
            // window. The indexer gives null for a missing key, so each language file must define
            // CloseBtnText or ToString throws.
            btnCloseText.Text = res["CloseBtnText"].ToString();
            lblVersion.Content = string.Format("v{0}", BuildArgument.Version);
            PrepareLoadingGif();
        }

        private void PrepareLoadingGif()
        {
            string path = TmpFilesHelper.SaveGifToTmpDir(Constant.LoadingGif);
            loadingMedia.Source = new Uri(path);
        }
    }
}
