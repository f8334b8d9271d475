// Stand-in for ClickOnce's System.Deployment.Application.ApplicationDeployment, which Mono's
// System.Deployment does not hold. Compiled into the program; a program run under Mono is never
// a ClickOnce install, so it reports itself as not network-deployed.
using System;

namespace System.Deployment.Application
{
    internal sealed class ApplicationDeployment
    {
        public static bool IsNetworkDeployed => false;

        public static ApplicationDeployment CurrentDeployment => throw new InvalidOperationException("The program was not installed through ClickOnce.");

        public Version CurrentVersion { get; }
    }
}
