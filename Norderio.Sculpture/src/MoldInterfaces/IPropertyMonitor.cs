using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;

namespace Norderio.Sculpture.MoldInterfaces
{
    /// <summary>
    /// A mold's reaction to a property change of the elements of type NotifyOn, called by
    /// SculptureModel.ExecutePropertyChanged.
    /// </summary>
    public interface IPropertyMonitor
    {
        ElementType NotifyOn { get; }

        void PropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue);
    }
}
