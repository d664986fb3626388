using EnvDTE;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture.MoldInterfaces
{
    /// <summary>
    /// A mold's action run after the templates of a model are generated.
    /// </summary>
    public interface IPostGenerate
    {
        void Execute(ModelElement sculptureModel, DTE dte, OutputWindowPane pane);
    }
}
