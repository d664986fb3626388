/*
 * Validation rule for entities that logs an error when the ListName property is null or empty.
 */
using System.Collections.Generic;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;

namespace CSLAMold
{
    public class EntityNullsValidator : IModelElementValidator
    {
        public Norderio.Sculpture.SerializableTypes.ElementType ValidateOn
        {
            get
            {
                return Norderio.Sculpture.SerializableTypes.ElementType.Entity;
            }
        }
        public void Validate(ModelElement element, ValidationContext context)
        {
            Entity entity = element as Entity;

            // "List Name" is only the label used in the error text, while "ListName" is the
            // property that is read.
            CSLAMold.Helpers.ValidationHelper.ValidateNull(entity, "ListName","List Name", context);
        }
    }
}
