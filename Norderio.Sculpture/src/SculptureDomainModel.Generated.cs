namespace Norderio.Sculpture
{
	partial class SculptureDomainModel
	{
	}
}
