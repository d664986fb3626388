namespace Norderio.Sculpture
{
	partial class SculpturePackageConnector
	{
	}
}
