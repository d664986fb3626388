/*
 * Runs two checks on a Sculpture model, its fault contract project and namespace, through
 * ValidationHelper.ValidateNull with the shared validation context.
 */
using Microsoft.VisualStudio.Modeling.Validation;
using WCFMold.Helpers;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling;

namespace WCFMold
{
    public class SculptureNullValidators : IModelElementValidator
    {
        /// <summary>
        /// Reports SculptureModel as the element type this validator targets.
        /// </summary>
        public Norderio.Sculpture.SerializableTypes.ElementType ValidateOn 
        {
            get { return Norderio.Sculpture.SerializableTypes.ElementType.SculptureModel; } 
        }
        public void Validate(ModelElement element, ValidationContext context)
        {
            // The as cast yields null for any element that is not a SculptureModel, and that null
            // still goes to both checks.
            SculptureModel sculptureModel = element as SculptureModel;
            ValidationHelper.ValidateNull(sculptureModel, "FCProject", "Fault Contract Project", context);
            ValidationHelper.ValidateNull(sculptureModel, "FCNamespace", "Fault Contract NameSpace", context);
        }
    }
}
