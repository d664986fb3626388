/*
 * Exposes the inherited manifest installer from this assembly without adding any behavior.
 */
using Microsoft.Practices.RecipeFramework;
using System.ComponentModel;


namespace MoldGuidanceInstaller
{
    /// <summary>
    /// Hides this component from the designer toolbox.
    /// </summary>
    [ToolboxItem(false)]
    public class InstallerClass : ManifestInstaller
    {

    }
}
