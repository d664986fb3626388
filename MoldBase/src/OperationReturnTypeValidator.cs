/*
 * Logs a validation error on an operation whose ReturnType property value is not among the
 * contract types that ContractTypesEditor lists for that operation.
 */
using System;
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
	public class OperationReturnTypeValidator : IModelElementValidator
    {
		public ElementType ValidateOn
		{
			get { return ElementType.Operation; }
		}

		public void Validate(ModelElement element, ValidationContext context)
		{
			Operation operation = element as Operation;
			// The value read from ReturnType must match one listed entry under the list's own
			// equality, so any other value, such as an unlisted type name, fails.
			if (!ContractTypesEditor.GetContractTypes(operation).Contains(MoldHelper.GetPropertyValue(operation, "ReturnType")))
				context.LogError("Invalid Return Type.", string.Empty, operation);
		}
	}
}
