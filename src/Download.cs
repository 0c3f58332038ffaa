/*
 * Installs and removes the console client by creating its program folder and downloading the
 * executable into it, or by deleting the folder recursively. Each worker records its outcome in
 * the shared static flags of CMR_Installer_Var: IsInstalled or IsUninstalled for success, Error
 * for exception text, and Tried_To_Install or Tried_To_Uninstall once the attempt has ended, so a
 * polling caller can tell success from failure.
 */
using System;
using System.IO;
using System.Net;
using System.Windows;

namespace CMR_Setup
{
    public static class Download
    {
        /// <summary>
        /// Downloads file from Url to Path
        /// </summary>
        /// <returns>False if succeeded, true if failed</returns>
        public static Boolean DownloadFile(String address, String path)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(address, path);
                }
                return false;
            }
            catch (WebException ex)
            {
                // Only WebException is caught; its text goes to a message box and is not stored in
                // Error.
                MessageBox.Show(ex.ToString());
                return true;
            }
        }

        public static void DownloadCMRClient()
        {
            bool CanWriteToFolder = true;
            try
            {
                if (!Directory.Exists(@"C:\Program Files\belmefen\app\cmr_console\"))
                {
                    Directory.CreateDirectory(@"C:\Program Files\belmefen\app\cmr_console\");
                }
            }
            catch(Exception ex)
            {
                // When the folder cannot be created, the download is skipped but Tried_To_Install
                // is still set, which lets the poller leave the waiting state.
                CanWriteToFolder = false;
                CMR_Installer_Var.Error = ex.ToString();
                CMR_Installer_Var.Tried_To_Install = true;
            }
            if (CanWriteToFolder)
            {
                bool downloadFailed = DownloadFile(@"https://downloads.example/console/CMRConsole.exe", @"C:\Program Files\belmefen\app\cmr_console\CMRConsole.exe");
                CMR_Installer_Var.Tried_To_Install = true;
                if (!downloadFailed)
                {
                    CMR_Installer_Var.IsInstalled = true;
                }
                else
                {
                    CMR_Installer_Var.IsInstalled = false;
                }
            }
        }

        public static void UninstallCMRClient()
        {
            try
            {
                // The recursive delete removes the executable and everything else under the
                // folder; on any exception the text goes to Error and IsUninstalled stays
                // unchanged.
                Directory.Delete(@"C:\Program Files\belmefen\app\cmr_console\", true);
                CMR_Installer_Var.IsUninstalled = true;
            }
            catch (Exception ex)
            {
                CMR_Installer_Var.Error = ex.ToString();
            }
            // Set after both outcomes so the poller always learns that the attempt ended.
            CMR_Installer_Var.Tried_To_Uninstall = true;
        }
    }
}
