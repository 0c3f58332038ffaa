/*
 * Checks that DownloadCMRClient reports failure through the static CMR_Installer_Var flags when a
 * plain file sits where the install folder should go.
 */
using System.IO;
using Xunit;

namespace CMR_Setup.Tests
{
    /// <summary>
    /// Sharing a collection with UninstallTests keeps the two from running in parallel over the
    /// same folder and static flags.
    /// </summary>
    [Collection("Install folder")]
    public class InstallTests
    {
        [Fact]
        public void DownloadCMRClient_SetsTheFailureStateWhenTheFolderCannotBeMade()
        {
            const string folder = @"C:\Program Files\belmefen\app\cmr_console\";
            CMR_Installer_Var.IsInstalled = false;
            CMR_Installer_Var.Tried_To_Install = false;
            CMR_Installer_Var.Error = null;
            // The finally block removes this blocking file even if the call throws.
            File.WriteAllText(folder, "a file where the folder should be");
            try
            {
                Download.DownloadCMRClient();
            }
            finally
            {
                File.Delete(folder);
            }
            Assert.False(CMR_Installer_Var.IsInstalled);
            Assert.True(CMR_Installer_Var.Tried_To_Install);
            Assert.NotNull(CMR_Installer_Var.Error);
        }
    }
}
