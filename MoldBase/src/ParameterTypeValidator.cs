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
    /// Flags a parameter whose Type is not a known data access type; "void" is removed first, so a
    /// parameter can never be void.
    /// </summary>
    public class ParameterTypeValidator : IModelElementValidator
    {

        #region IModelElementValidator Members

        //Validate when a parameter is being validated independantly
        public Norderio.Sculpture.SerializableTypes.ElementType ValidateOn
        {
            // Only parameter elements reach Validate, which is why the cast in Validate can be
            // used without a null check.
            get { return Norderio.Sculpture.SerializableTypes.ElementType.Parameter; }
        }

        //Perform validation
        public void Validate(Microsoft.VisualStudio.Modeling.ModelElement element, 
            Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
        {
            //Get the modeling element
            Norderio.Sculpture.Parameter mElement = element as Norderio.Sculpture.Parameter;

            //get a list of data contract names (all of the contract types)
            List<string> contractTypes = DataAccessTypesEditor.GetDataAccessTypes(mElement);

            //remove the void type (not included)
            contractTypes.Remove("void");

            //validate the specified type, if not found then log an error
            if (!contractTypes.Contains(MoldHelper.GetPropertyValue(mElement, "Type")))
                context.LogError("Invalid Parameter Type",
                    string.Empty,
                    new ModelElement[] { mElement });
        }


        #endregion
    }
}
