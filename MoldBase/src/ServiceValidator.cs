/*
 * Logs a validation error on a service whose ServiceContract property value equals the service's
 * own Name.
 */
using System.Windows.Forms;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture.MoldInterfaces;
using MoldBase.Helpers;
using MoldBase.Editors;
namespace MoldBase
{
	public class ServiceValidator : IModelElementValidator
    {
		public ElementType ValidateOn
		{
			get { return ElementType.Service; }
		}

		public void Validate(ModelElement element, ValidationContext context)
		{
			Service service = element as Service;
			// Only a contract value equal to Name fails, and the error is attached to the service
			// element itself with an empty code string.
			if (MoldHelper.GetPropertyValue(service, "ServiceContract") == service.Name)
				context.LogError("Service Contract can not be the same name as Service.", string.Empty, service);
		}
	}
}
