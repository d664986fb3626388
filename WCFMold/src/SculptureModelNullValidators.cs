using System.Linq.Expressions;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture;
using WCFMold.Helpers;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture.MoldInterfaces;

namespace WCFMold
{
    /// <summary>
    /// Validate The Model Instance for Nulls
    /// </summary>
    public class SculptureModelNullValidators : IModelElementValidator
    {
        public ElementType ValidateOn
        {
            get { return ElementType.SculptureModel; }
        }
        /// <summary>
        /// Fault contract project and namespace are required only when at least one fault contract
        /// exists; an empty list skips both checks.
        /// </summary>
        public void Validate(ModelElement element, ValidationContext context)
        {
            //Cast to the actual type of Model Element
            SculptureModel myModel = element as SculptureModel;

            if (myModel.FaultContracts.Count > 0)
            {
                //Validate that the following is not Null if we have at least 1 Fault Contract
                ValidationHelper.ValidateNull(myModel, "FCProject", "Fault Contract Project", context);
                ValidationHelper.ValidateNull(myModel, "FCNamespace", "Fault Contract NameSpace", context);
            }
        }

    }
}
