using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using WCFMold.Helpers;
using Norderio.Sculpture.SerializableTypes;

namespace WCFMold
{
    /// <summary>
    /// Validate an Operation for Null values
    /// </summary>
    public class OperationNullsValidator : IModelElementValidator
    {
        public ElementType ValidateOn
        {
            get
            {
                return ElementType.Operation;
            }
        }
        /// <summary>
        /// Operations require only a protection level; other operation settings may be empty.
        /// </summary>
        public void Validate(ModelElement element, ValidationContext context)
        {
            //Cast to the actual type of Model Element
            Operation myModel = element as Operation;

            //Validate that the Following is not Null
            ValidationHelper.ValidateNull(myModel, "ProtectionLevel", "Protection Level", context);
        }
    }
}
