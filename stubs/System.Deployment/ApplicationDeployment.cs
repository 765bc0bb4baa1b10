// Stand-in for ClickOnce's System.Deployment.Application, written from this repository's callers only. The
// program here is never installed by ClickOnce, so it is not network-deployed and there is no current
// deployment to ask for.
using System;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("The application was not installed by ClickOnce."); }
        }

        public Version CurrentVersion { get; }

        public bool CheckForUpdate()
        {
            throw new InvalidDeploymentException("The application was not installed by ClickOnce.");
        }

        public bool Update()
        {
            throw new InvalidDeploymentException("The application was not installed by ClickOnce.");
        }
    }

    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message) : base(message)
        {
        }
    }
}
