/*
 * Static flags and error text that the worker threads set and the window's timer polls.
 */
namespace CMR_Setup
{
    public static class CMR_Installer_Var
    {
        public static bool IsInstalled;
        public static bool Tried_To_Install;

        public static bool IsUninstalled;
        public static bool Tried_To_Uninstall;

        public static string Error;
    }
}
