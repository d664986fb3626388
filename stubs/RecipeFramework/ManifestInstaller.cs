// Stand-in for the Guidance Automation Extensions: the installer base class of a guidance package.
using System.Configuration.Install;

namespace Microsoft.Practices.RecipeFramework
{
    /// <summary>
    /// Installer of a guidance package. Visual Studio's guidance registry is not here, so it installs
    /// only what its own installers hold.
    /// </summary>
    public class ManifestInstaller : Installer
    {
    }
}
