namespace Norderio.Sculpture
{
	partial class SculptureDiagram
	{
	}
}
