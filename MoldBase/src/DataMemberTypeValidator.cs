using System;
using System.Collections.Generic;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;
using MoldBase.Helpers;
using MoldBase.Editors;




namespace MoldBase
{
    /// <summary>
    /// Flags a data member whose Type is not among the contract type names, with "void" taken out,
    /// so "void" is never accepted as a data member type.
    /// </summary>
    public class DataMemberTypeValidator : IModelElementValidator
    {

        #region IModelElementValidator Members

        //Validate when a data member is being validated independantly
        public Norderio.Sculpture.SerializableTypes.ElementType ValidateOn
        {
            // Only data member elements reach Validate, which is why the cast in Validate can be
            // used without a null check.
            get { return Norderio.Sculpture.SerializableTypes.ElementType.DataMember; }
        }

        //Perform validation
        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, 
            Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            //Get the modeling element
            Norderio.Sculpture.DataMember mElement = element as Norderio.Sculpture.DataMember;

            //get a list of data contract names (all of the contract types)
            List<string> contractTypes = ContractTypesEditor.GetContractTypes(mElement);

            //remove the void type (not included)
            contractTypes.Remove("void");

            //validate the specified type, if not found then log an error
            if (!contractTypes.Contains(MoldHelper.GetPropertyValue(mElement, "Type")))
                context.LogError("Invalid Data Member Type",
                    string.Empty,
                    new ModelElement[] { mElement });
        }


        #endregion
    }
}
