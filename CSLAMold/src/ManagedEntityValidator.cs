/*
 * Validation rule for entities that logs an error when an entity is marked as a managed entity
 * while it is not editable. The error is attached to the entity and names it in the message.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using EnvDTE;
using EnvDTE80;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;

namespace CSLAMold
{
    public class ManagedEntityValidator : IModelElementValidator
    {

        public Norderio.Sculpture.SerializableTypes.ElementType ValidateOn
        {
            get {
                return Norderio.Sculpture.SerializableTypes.ElementType.Entity;
            }
        }
        public void Validate(ModelElement element, ValidationContext context)
        {
            Entity entity = element as Entity;

            string isEditable = CSLAMold.Helpers.MoldHelper.GetPropertyValue(entity, "IsEditable");
            string isManagedEntity = CSLAMold.Helpers.MoldHelper.GetPropertyValue(entity, "IsManagedEntity");

            // Only the exact strings trigger the error: IsEditable "False" with IsManagedEntity
            // "True" logs it, while an unset or empty IsEditable passes.
            if (isEditable == "False" && isManagedEntity == "True")
                context.LogError(string.Format("Can not generate Managed Entity for '{0}' readonly Entity", entity.Name), string.Empty, entity);
        }
    }
}
