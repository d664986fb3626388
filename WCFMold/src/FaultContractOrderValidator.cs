/*
 * Applies the same Order checks to FaultContracts: each DataMember is flagged when its Order text
 * equals another member's in the same fault contract, or when its Order is empty.
 */
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using WCFMold.Helpers;

namespace WCFMold
{
    /// <summary>
    /// Validate a DataMember's Order for Nulls and Duplication
    /// </summary>
    public class FaultContractOrderValidator : IModelElementValidator
    {
        public ElementType ValidateOn
        {
            get { return ElementType.FaultContract; }
        }
        /// <summary>
        /// Errors are logged per member, so a fault contract with three members all at Order 2
        /// reports three duplicate errors.
        /// </summary>
        public void Validate(ModelElement element, ValidationContext context)
        {
            //Cast to the actual type of Model Element
            FaultContract myFaultContract = element as FaultContract;

            //Validate All DataMembers
            foreach (DataMember m in myFaultContract.DataMembers)
            {
                //detect duplication
                if (IsDuplicated(myFaultContract, MoldHelper.GetPropertyValue(m, "Order")))
                    context.LogError("Two Members with the same Order.", string.Empty, m);

                //detect nulls
                ValidationHelper.ValidateNull(m, "Order", "Order", context);
            }
        }
        private bool IsDuplicated(FaultContract faultContract, string order)
        {
            int i = 0;
            foreach (DataMember m in faultContract.DataMembers)
            {
                // Comparison is plain string equality and the member being checked matches itself
                // once, which is why the count must pass 1 before a repeat is reported.
                if (MoldHelper.GetPropertyValue(m, "Order") == order) i++;
                if (i > 1) return true;
            }
            return false;
        }
    }
}
