/*
 * Fills the list editor's choices with the key/value items taken from CollectionTypes.Values.
 */
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors;

namespace Norderio.Sculpture
{
	public class CollectionTypesEditor : ListEditor
	{
		protected override void FillValues()
		{
			base.AddKeyValueItems(CollectionTypes.Values);
		}
	}
}
