using EnvDTE;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture.MoldInterfaces
{
    /// <summary>
    /// A mold's action run before the templates of a model are generated.
    /// </summary>
    public interface IPreGenerate
    {
        void Execute(ModelElement sculptureModel, DTE dte, OutputWindowPane pane);
    }
}
