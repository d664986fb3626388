using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;

namespace Norderio.Sculpture.MoldInterfaces
{
    /// <summary>
    /// An editor control that follows the selection of the designer. FocusOn names the element
    /// type that brings it forward, or null for none.
    /// </summary>
    public interface ISelectionMonitor
    {
        string Title { get; }

        ElementType? FocusOn { get; }

        void NotifySelectionChanged(ModelElement element);
    }
}
