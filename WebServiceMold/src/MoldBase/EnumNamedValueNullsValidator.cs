/*
 * Validation rule that requires each enum named value to have its mold "Value" property set,
 * reporting an empty one through ValidationHelper. Unlike the XML namespace validators, it checks
 * presence only, so any non-empty text passes, whatever its format.
 */
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using System.Windows.Forms;
using System.Drawing.Design;
using WebServiceMold.Helpers;

namespace MoldBase
{
    public class EnumNamedValueNullsValidator : IModelElementValidator
    {
        #region IModelElementValidator Members

        public ElementType ValidateOn
        {
            get { return ElementType.EnumNamedValue; }
        }

        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            EnumNamedValue enumNamedValue = element as EnumNamedValue;

            ValidationHelper.ValidateNull(enumNamedValue, "Value", "Value", context);
        }

        #endregion
    }
}
