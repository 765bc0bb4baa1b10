using System.Deployment.Application;
using System.Threading.Tasks;

namespace Vellaza.Pelnonix.Win
{
    /// <summary>
    /// ClickOnce update check and install; a program that was not network-deployed has no update.
    /// </summary>
    public static class SystemUpdateChecker
    {
        public static Task<bool> IsUpdateAvailableAsync(string currentVersion)
        {
            return Task.Run(() => ApplicationDeployment.IsNetworkDeployed && ApplicationDeployment.CurrentDeployment.CheckForUpdate());
        }

        public static class UpdateHandler
        {
            public static void DownloadAndInstallUpdate()
            {
                if (ApplicationDeployment.IsNetworkDeployed)
                    ApplicationDeployment.CurrentDeployment.Update();
            }
        }
    }
}
