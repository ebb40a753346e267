// Stand-in for System.Deployment's ClickOnce ApplicationDeployment, which Mono's System.Deployment
// lacks (a method that names the type cannot even be compiled there). This program is never a
// ClickOnce deployment, so CurrentDeployment throws, as it does for any program that is not.
namespace System.Deployment.Application
{
    public class InvalidDeploymentException : SystemException
    {
        public InvalidDeploymentException(string message)
            : base(message)
        {
        }
    }

    public sealed class ApplicationDeployment
    {
        private ApplicationDeployment()
        {
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidDeploymentException("Application is not installed."); }
        }

        public string DataDirectory { get; private set; }

        public Version CurrentVersion { get; private set; }
    }
}
