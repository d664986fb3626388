/*
 * Validation rule for entities that logs an error when an entity is marked not editable but is set
 * to generate an editable list. The error is attached to the entity and names it in the message.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;

namespace CSLAMold
{
    public class EditableEntityValidator : IModelElementValidator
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

            string isEditable = CSLAMold.Helpers.MoldHelper.GetPropertyValue(entity, "IsEditable");
            string isEditableList = CSLAMold.Helpers.MoldHelper.GetPropertyValue(entity, "IsEditableList");

            // Both values are compared as the exact strings "False" and "True", so an unset or
            // empty property, or any other text, passes without an error.
            if (isEditable == "False" && isEditableList == "True")
                context.LogError(string.Format("Can not generate editable list for '{0}' readonly Entity", entity.Name), string.Empty, entity);
        }
    }
}
