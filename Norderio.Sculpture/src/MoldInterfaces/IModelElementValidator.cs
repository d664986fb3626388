using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture.SerializableTypes;

namespace Norderio.Sculpture.MoldInterfaces
{
    /// <summary>
    /// A mold's check of model elements, run by SculptureModel.ExecuteValidators for the elements
    /// of type ValidateOn.
    /// </summary>
    public interface IModelElementValidator
    {
        ElementType ValidateOn { get; }

        void Validate(ModelElement element, ValidationContext context);
    }
}
