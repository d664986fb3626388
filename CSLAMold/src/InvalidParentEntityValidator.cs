/*
 * Validation rule for entities that checks the ParentEntity property: when it is set, it must name
 * a different entity in the same model. An empty or unset value is accepted.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;

namespace CSLAMold
{
    public class InvalidParentEntityValidator : IModelElementValidator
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
            Entity myentity = (element as Entity);

            string parentEntity = CSLAMold.Helpers.MoldHelper.GetPropertyValue(myentity, "ParentEntity");

            if (!string.IsNullOrEmpty(parentEntity))
            {
                // The error is logged when no entity in the model has that name, or when the
                // entity names itself; for example, Order with ParentEntity Order fails even
                // though the lookup finds it.
                if (myentity.SculptureModel.Entities.Find(delegate(Entity entity)
                {
                    return entity.Name == parentEntity;
                }) == null || parentEntity == myentity.Name)
                    context.LogError(string.Format("Invalid Parent Entity for '{0}' Entity", myentity.Name), string.Empty, myentity);
            }

        }
    }
}
