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
        DispatcherTimer timer = new DispatcherTimer();
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Navbar_MouseDown(object sender, MouseButtonEventArgs e)
        {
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
        private void Step_Loaded(object sender, RoutedEventArgs e)
        {
            Step2.Visibility = Visibility.Hidden;
            Step3.Visibility = Visibility.Hidden;
            Step12.Visibility = Visibility.Hidden;
            Step13.Visibility = Visibility.Hidden;
        }

        private void Install_Click(object sender, RoutedEventArgs e)
        {
            Step2.Visibility = Visibility.Visible;
            Thread tDownload = new Thread(Download.DownloadCMRClient);
            tDownload.Start();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += CheckIfInstalled_Timer;
            timer.Start();
        }

        private void CheckIfInstalled_Timer(object sender, EventArgs e)
        {
            if (CMR_Installer_Var.IsInstalled)
            {
                Step3.Visibility = Visibility.Visible;
            }
            else if (CMR_Installer_Var.Tried_To_Install)
            {
                CMR_Installer_Var.Tried_To_Install = false;
                Step2.Visibility = Visibility.Hidden;
                ShowError();
            }
        }
        private void CheckIfUninstalled_Timer(object sender, EventArgs e)
        {
            if (CMR_Installer_Var.IsUninstalled)
            {
                Step13.Visibility = Visibility.Visible;
            }
            else if (CMR_Installer_Var.Tried_To_Uninstall)
            {
                CMR_Installer_Var.Tried_To_Uninstall = false;
                Step12.Visibility = Visibility.Hidden;
                ShowError();
            }
        }

        private void ShowError()
        {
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
            Process.Start(@"C:\Program Files\belmefen\app\cmr_console\CMRConsole.exe");
            Close();
            Environment.Exit(0);
        }

        private void Uninstall_Click(object sender, RoutedEventArgs e)
        {
            Step12.Visibility = Visibility.Visible;
            Thread tDownload = new Thread(Download.UninstallCMRClient);
            tDownload.Start();
            timer.Interval = TimeSpan.FromSeconds(1);
            timer.Tick += CheckIfUninstalled_Timer;
            timer.Start();
        }
    }
}
