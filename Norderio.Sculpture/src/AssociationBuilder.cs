using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	#region AssociationBuilder
	/// <summary>
	/// AssociationBuilder is a static class that provides a static method BuildNewLink, which will create a new Association or
	/// one of its subclasses when you attach or draw a link between model elements of appropriate types,
	/// respectively. The CanAcceptSource, CanAcceptTarget and CanAcceptSourceAndTarget methods specify which types of
	/// model elements in domain classes are valid source and target elements for Association
	/// links, and should be edited to define all valid configurations, and all invalid configurations. You may also want
	/// to augment it to account for domain specific business rules that should preclude the creation of a link between a
	/// specific source and target element even though they are each of a valid type.
	/// </summary>
	public static class AssociationBuilder
	{
		/// <summary>
		/// This method determines which model elements can act as a source element for
		/// new AssociationOrSubclassOfAssociationBuilder links. It is used when the link is being created by drawing with
		/// the mouse. It may also be used by code that wishes to check if a particular model element
		/// can act as a source element, although remember that the response can only
		/// be a Yes/No type response and cannot provide an indication of why a specific
		/// source element was acceptable. Do not attempt to use this method to perform error
		/// handling, instead consider modifying the reason text using the technique
		/// discussed in the attached getting started documentation on your
		/// installation directory under \DslReadme\DslFactory\DSLGettingStarted.htm
		/// </summary>
		/// <param name="candidate">The element for which to determine
		/// whether it can act as the source element for this relationship</param>
		/// <returns>true if the candidate model element can act as a source element.</returns>
		public static bool CanAcceptSource(ModelElement candidate) {
			// Null is never accepted. Any Entity, including subclasses, can start an association.
			if (candidate == null) return false;
			if (candidate is Entity) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// This method determines which model elements can act as a target element for
		/// new AssociationOrSubclassOfAssociationBuilder links. It is used when the link is being created by drawing with
		/// the mouse. It may also be used by code that wishes to check if a particular model element
		/// can act as a target element, although remember that the response can only
		/// be a Yes/No type response and cannot provide an indication of why a specific
		/// target element was acceptable. Do not attempt to use this method to perform error
		/// handling, instead consider modifying the reason text using the technique
		/// discussed in the attached getting started documentation on your
		/// installation directory under \DslReadme\DslFactory\DSLGettingStarted.htm
		/// </summary>
		/// <param name="candidate">The target ModelElement the user is attempting to associate.</param>
		/// <returns>true if the candidate model element can act as a target element.</returns>
		public static bool CanAcceptTarget(ModelElement candidate) {
			if (candidate == null) return false;
			if (candidate is Entity) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// This method determines which model elements can act as a source and target
		/// element for new AssociationOrSubclassOfAssociationBuilder links.
		/// determine whether a particular source and target element can be linked.
		/// Do not attempt to use this method to perform error handling, instead 
		/// consider modifying the reason text using the technique discussed in the attached
		/// getting started documentation on your
		/// installation directory under \DslReadme\DslFactory\DSLGettingStarted.htm
		/// </summary>
		/// <param name="candidateSource">The indicative source model element.</param>
		/// <param name="candidateTarget">The indicative target model element.</param>
		/// <returns>true if the candidateSource can be related to the candidateTarget via
		/// an AssociationOrSubclassOfAssociationBuilder</returns>
		public static bool CanAcceptSourceAndTarget(
			ModelElement candidateSource,
			ModelElement candidateTarget)
		{
			// The two nulls are handled differently: both null returns false, but a null source
			// with a non-null target throws.
			if (candidateSource == null)
			{
				if (candidateTarget != null){
					throw new ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool acceptSource = CanAcceptSource(candidateSource);
			// A null target means only the source is being checked, for example at the start of a
			// drag, so the source verdict alone is returned.
			if (!acceptSource || candidateTarget == null)
			{
				return acceptSource;
			}
			// Any two entities are accepted. Unlike the other builders, there is no check for an
			// existing link, and source and target may be the same entity.
			if ((candidateSource is Entity))
			{
				if (candidateTarget is Entity)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// This method creates a new instance of the link that is managed by this builder.
		/// This method should always be called within a transaction.
		/// </summary>
		/// <param name="source">
		/// ModelElement that will own the source end to the link.
		/// </param>
		/// <param name="target">
		/// ModelElement that will own the target end to the link.
		/// </param>
		/// <returns></returns>
		public static ElementLink Connect(ModelElement source, ModelElement target)
		{
			// Both ends are checked for null before the rules run, so Connect throws instead of
			// returning null.
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (target == null)
			{
				throw new ArgumentNullException("target");
			}
			if (CanAcceptSourceAndTarget(source, target))
			{
				if (source is Entity)
				{
					if (target is Entity)
					{
						Entity entitySource = (Entity)source;
						Entity entityTarget = (Entity)target;
						ElementLink link = new Association(entitySource, entityTarget);
						// A unique name is set only when the link class declares a name property;
						// otherwise the link is left unnamed.
						if (DomainClassInfo.HasNameProperty(link))
						{
							DomainClassInfo.SetUniqueName(link);
						}
						return link;
					}
				}
			}
			// Reached only when CanAcceptSourceAndTarget rejects the pair. Debug.Fail reports this
			// in debug builds, and the exception is thrown in every build.
			Debug.Fail("Having agreed that the connection can be accepted we should never fail to make one.");
			throw new System.InvalidOperationException();
		}
	}
	#endregion
}
