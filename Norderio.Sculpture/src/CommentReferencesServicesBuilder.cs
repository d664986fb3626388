/*
 * Decides whether model elements may fill the two roles of the comment-to-service link, and builds
 * such links. Connect depends on CanAcceptSourceAndTarget, which calls CanAcceptSource and checks
 * existing links, so a Comment links to a given Service at most once. The checks are type tests,
 * so types derived from Comment or Service pass too.
 */
namespace Norderio.Sculpture
{
	#region CommentReferencesServices Domain Relationship

	/// <summary>
	/// Domain class CommentReferencesServices.
	/// </summary>
	public static class CommentReferencesServicesBuilder
	{
		/// <summary>
		/// Checks weather the candidate is valid for source role of CommentReferencesServices.
		/// </summary>
		public static bool CanAcceptSource(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			if (candidate is global::Norderio.Sculpture.Comment)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks weather the candidate is valid for target role of CommentReferencesServices.
		/// </summary>
		public static bool CanAcceptTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidate)
		{
			if (candidate == null)
			{
				return false;
			}

			if (candidate is global::Norderio.Sculpture.Service)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Checks weather the candidates are valid for CommentReferencesServices.
		/// </summary>
		public static bool CanAcceptSourceAndTarget(global::Microsoft.VisualStudio.Modeling.ModelElement candidateSource, global::Microsoft.VisualStudio.Modeling.ModelElement candidateTarget)
		{
			// A null source is an error only when a target was given; with both null the answer is
			// just false.
			if (candidateSource == null)
			{
				if (candidateTarget != null)
				{
					throw new global::System.ArgumentNullException("candidateSource");
				}

				return false;
			}

			bool acceptSource = CanAcceptSource(candidateSource);
			// With no target yet, only the source is judged, so a Comment alone returns true.
			if (!acceptSource || candidateTarget == null)
			{
				return acceptSource;
			}

			if (candidateSource is global::Norderio.Sculpture.Comment && candidateTarget is global::Norderio.Sculpture.Service)
			{
				global::Norderio.Sculpture.Comment source = (global::Norderio.Sculpture.Comment)candidateSource;
				global::Norderio.Sculpture.Service target = (global::Norderio.Sculpture.Service)candidateTarget;

				// Any existing link for this exact pair, found through GetLinks, makes the answer
				// false, so repeated connects between the same Comment and Service are refused.
				if (target == null || source == null || (global::Norderio.Sculpture.CommentReferencesServices.GetLinks(source, target)).Count > 0)
				{
					return false;
				}

				return true;
			}

			return false;
		}

		/// <summary>
		/// Constructs valid instance of CommentReferencesServices link.
		/// </summary>
		/// <param name="source">Link source.</param>
		/// <param name="target">Link target.</param>
		/// <returns>ElementLink instance.</returns>
		public static global::Microsoft.VisualStudio.Modeling.ElementLink Connect(global::Microsoft.VisualStudio.Modeling.ModelElement source, global::Microsoft.VisualStudio.Modeling.ModelElement target)
		{
			#region Contract

			if (source == null)
			{
				throw new global::System.ArgumentNullException("source");
			}

			if (target == null)
			{
				throw new global::System.ArgumentNullException("target");
			}

			#endregion

			// A pair that fails the check, such as a Service given as the source or a pair already
			// linked, falls through to the InvalidOperationException.
			if (CanAcceptSourceAndTarget(source, target))
			{
				global::Norderio.Sculpture.Comment typedSource = source as global::Norderio.Sculpture.Comment;
				global::Norderio.Sculpture.Service typedTarget = target as global::Norderio.Sculpture.Service;
				global::Microsoft.VisualStudio.Modeling.ElementLink link = new global::Norderio.Sculpture.CommentReferencesServices(typedSource, typedTarget);
				
				// The constructor places the link in the source's partition; only link classes
				// with a name property get a unique name.
				if (global::Microsoft.VisualStudio.Modeling.DomainClassInfo.HasNameProperty(link))
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo.SetUniqueName(link);
				}
				
				return link;
			}

			throw new global::System.InvalidOperationException();
		}
	}
	#endregion
}
