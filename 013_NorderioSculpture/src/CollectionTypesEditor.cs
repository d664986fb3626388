using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Norderio.Sculpture
{
	public class CollectionTypesEditor : ListEditor
	{
		/// <summary>
		/// The drop-down choices come from CollectionTypes.Values as key and value items.
		/// </summary>
		protected override void FillValues()
		{
			base.AddKeyValueItems(CollectionTypes.Values);
		}
	}
}
