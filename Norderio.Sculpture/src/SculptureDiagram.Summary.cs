using Microsoft.VisualStudio.Modeling.Diagrams;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Sculpture diagram
	/// </summary>
	partial class SculptureDiagram
	{
	}
}
