using System.IO;
using Xunit;

namespace CMR_Setup.Tests
{
    public class UninstallTests
    {
        [Fact]
        public void UninstallCMRClient_RemovesTheInstallFolderOnlyWhenItIsThere()
        {
            const string folder = @"C:\Program Files\belmefen\app\cmr_console\";
            CMR_Installer_Var.IsUninstalled = false;

            Download.UninstallCMRClient();
            Assert.False(CMR_Installer_Var.IsUninstalled);

            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "CMRConsole.exe"), "console");

            Download.UninstallCMRClient();
            Assert.True(CMR_Installer_Var.IsUninstalled);
            Assert.False(Directory.Exists(folder));
        }
    }
}
