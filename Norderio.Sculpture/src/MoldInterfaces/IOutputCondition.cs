using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture.MoldInterfaces
{
    /// <summary>
    /// Decides whether a template named by its ConditionId is generated for an element.
    /// </summary>
    public interface IOutputCondition
    {
        string ConditionId { get; }

        bool CanGenerate(ModelElement element);
    }
}
