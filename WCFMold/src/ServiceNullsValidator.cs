/*
 * Logs an error on a Service for each of six settings that is empty: concurrency mode, instance
 * context mode, protection level, session mode, end point name and end point binding type.
 */
using System;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using WCFMold.Helpers;

namespace WCFMold
{
    /// <summary>
    /// Validate a Service for Null values
    /// </summary>
    public class ServiceNullsValidator : IModelElementValidator
    {
        public ElementType ValidateOn
        {
            get { return ElementType.Service; }
        }
        public void Validate(ModelElement element, ValidationContext context)
        {
            //Cast to the actual type of Model Element
            Service myService = element as Service;

            //Validate that the Following is not Null
            ValidationHelper.ValidateNull(myService, "ConcurrencyMode", "Concurrency Mode", context);
            // The checks are independent, so a Service missing every setting gets six separate
            // errors, each naming the service and the display text passed here.
            ValidationHelper.ValidateNull(myService, "InstanceContextMode", "Instance Context Mode", context);
            ValidationHelper.ValidateNull(myService, "ProtectionLevel", "Protection Level", context);
            ValidationHelper.ValidateNull(myService, "SessionMode", "Session Mode", context);
            ValidationHelper.ValidateNull(myService, "EndPointName", "End Point Name", context);
            ValidationHelper.ValidateNull(myService, "EndPointBindingType", "End Point Binding Type", context);
        }
    }
}
