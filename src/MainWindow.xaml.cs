/*
 * Drives the setup window. Install and Uninstall each reveal a progress step, start the matching
 * Download method on a new thread, and start a one-second DispatcherTimer whose tick polls
 * CMR_Installer_Var. A success flag reveals the finished step. A Tried flag without success hides
 * the progress step, clears that flag so the failure is handled once, and shows any stored error.
 * Close, Exit and Run end the process with Environment.Exit.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace CMR_Setup
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// One timer serves both install and uninstall polling; each click adds its handler to Tick
        /// and starts the timer again.
        /// </summary>
        DispatcherTimer timer = new DispatcherTimer();
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Navbar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the custom navbar drag the window while the left mouse button is held down.
            DragMove();
        }

        private void Close_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Close();
            Environment.Exit(0);
        }

        private void Minimize_MouseUp(object sender, MouseButtonEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }
        /// <summary>
        /// All four step panels start hidden, so only the initial choices show until a button
        /// reveals a step.
        /// </summary>
        private void Step_Loaded(object sender, RoutedEventArgs e)
        {
            Installing_Step.Visibility = Visibility.Hidden;
            Installed_Step.Visibility = Visibility.Hidden;
            Uninstalling_Step.Visibility = Visibility.Hidden;
            Uninstalled_Step.Visibility = Visibility.Hidden;
        }

        private void Install_Click(object sender, RoutedEventArgs e)
        {
            Installing_Step.Visibility = Visibility.Visible;
            new Thread(Download.DownloadCMRClient).Start();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += CheckIfInstalled_Timer;
            timer.Start();
        }

        /// <summary>
        /// Runs on the UI thread each second. A success keeps showing the installed step on every
        /// tick, while a failure is acted on once because Tried_To_Install is reset here.
        /// </summary>
        private void CheckIfInstalled_Timer(object sender, EventArgs e)
        {
            if (CMR_Installer_Var.IsInstalled)
            {
                Installed_Step.Visibility = Visibility.Visible;
            }
            else if (CMR_Installer_Var.Tried_To_Install)
            {
                CMR_Installer_Var.Tried_To_Install = false;
                Installing_Step.Visibility = Visibility.Hidden;
                ShowError();
            }
        }
        /// <summary>
        /// Mirrors the install check for uninstalling, using IsUninstalled and Tried_To_Uninstall.
        /// </summary>
        private void CheckIfUninstalled_Timer(object sender, EventArgs e)
        {
            if (CMR_Installer_Var.IsUninstalled)
            {
                Uninstalled_Step.Visibility = Visibility.Visible;
            }
            else if (CMR_Installer_Var.Tried_To_Uninstall)
            {
                CMR_Installer_Var.Tried_To_Uninstall = false;
                Uninstalling_Step.Visibility = Visibility.Hidden;
                ShowError();
            }
        }

        private void ShowError()
        {
            // Reading and then clearing Error keeps the same text from being shown again on a
            // later failure; null means no text was recorded.
            string error = CMR_Installer_Var.Error;
            CMR_Installer_Var.Error = null;
            if (error != null)
            {
                MessageBox.Show(error);
            }
        }

        private void Exit_Click(object sender, RoutedEventArgs e)
        {
            Close();
            Environment.Exit(0);
        }

        private void Run_Click(object sender, RoutedEventArgs e)
        {
            // Starts the executable at the fixed path that DownloadCMRClient writes to, then ends
            // the setup process.
            Process.Start(@"C:\Program Files\belmefen\app\cmr_console\CMRConsole.exe");
            Close();
            Environment.Exit(0);
        }

        private void Uninstall_Click(object sender, RoutedEventArgs e)
        {
            Uninstalling_Step.Visibility = Visibility.Visible;
            new Thread(Download.UninstallCMRClient).Start();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += CheckIfUninstalled_Timer;
            timer.Start();
        }
    }
}
