/*
 * Reacts to edits of a data member's Name property by setting its IsNullable property to False
 * when the member is named for the first time.
 */
using System.Windows.Forms;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture.MoldInterfaces;
using MoldBase.Helpers;
using MoldBase.Editors;
namespace MoldBase
{
	public class DataMemberNameMonitor : IPropertyMonitor
	{
		public ElementType NotifyOn
		{
			get { return ElementType.DataMember; }
		}

		public void PropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue)
		{
			DataMember dataMember = element as DataMember;
			if (propertyName == "Name")
			{
				// A null or empty old value means the member had no name yet, so renaming an
				// already named member leaves IsNullable unchanged.
				if (string.IsNullOrEmpty(oldValue))
					MoldHelper.SetPropertyValue(dataMember, "IsNullable", "False");
			}
		}
	}
}
