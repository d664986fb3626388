using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Sculpture domain model
	/// </summary>
	partial class SculptureDomainModel
	{
	}
}
