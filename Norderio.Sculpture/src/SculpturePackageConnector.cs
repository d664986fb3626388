using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	/// <summary>
	/// PackageConnector
	/// </summary>
	partial class SculpturePackageConnector
	{
	}
}
