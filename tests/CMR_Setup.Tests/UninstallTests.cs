/*
 * Runs UninstallCMRClient twice against the fixed install path: first with no folder there,
 * expecting a recorded error, then with a folder holding a file, expecting the folder gone.
 */
using System.IO;
using Xunit;

namespace CMR_Setup.Tests
{
    [Collection("Install folder")]
    public class UninstallTests
    {
        [Fact]
        public void UninstallCMRClient_RemovesTheInstallFolderOnlyWhenItIsThere()
        {
            const string folder = @"C:\Program Files\belmefen\app\cmr_console\";
            // The flags are static, so they are reset here to keep earlier tests from leaking into
            // these asserts.
            CMR_Installer_Var.IsUninstalled = false;
            CMR_Installer_Var.Tried_To_Uninstall = false;
            CMR_Installer_Var.Error = null;

            Download.UninstallCMRClient();
            Assert.False(CMR_Installer_Var.IsUninstalled);
            Assert.True(CMR_Installer_Var.Tried_To_Uninstall);
            Assert.NotNull(CMR_Installer_Var.Error);

            // The file written next makes the folder non-empty for the second call.
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CMRConsole.exe"), "console");

            Download.UninstallCMRClient();
            Assert.True(CMR_Installer_Var.IsUninstalled);
            Assert.False(Directory.Exists(folder));
        }
    }
}
