namespace Norderio.Sculpture
{
	partial class CommentLink
	{
	}
}
