/*
 * Validates the DataMembers of one DataContract, logging an error on a member whose Order value is
 * shared with a sibling or is not set. Order is read as text through MoldHelper, so matching is
 * exact string equality.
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
    public class DataContractOrderValidator : IModelElementValidator
    {
        public ElementType ValidateOn
        {
            get { return ElementType.DataContract; }
        }
        /// <summary>
        /// Each member of a repeated pair is reported, so two members both at Order 3 give two
        /// errors; the null check is independent and can add its own.
        /// </summary>
        public void Validate(ModelElement element, ValidationContext context)
        {
            //Cast to the actual type of Model Element
            DataContract myDataContract = element as DataContract;

            //Validate All DataMembers
            foreach (DataMember m in myDataContract.DataMembers)
            {
                //detect duplication
                if (IsDuplicated(myDataContract, MoldHelper.GetPropertyValue(m, "Order")))
                    context.LogError("Two Members with the same Order.", string.Empty, m);

                //detect nulls
                ValidationHelper.ValidateNull(m, "Order", "Order", context);
            }
        }
        private bool IsDuplicated(DataContract dataContract, string order)
        {
            int i = 0;
            foreach (DataMember m in dataContract.DataMembers)
            {
                if (MoldHelper.GetPropertyValue(m, "Order") == order) i++;
                // The member under test matches itself once, so only a second match means a
                // repeat; "1" and "01" do not match.
                if (i > 1) return true;
            }
            return false;
        }
    }
}
