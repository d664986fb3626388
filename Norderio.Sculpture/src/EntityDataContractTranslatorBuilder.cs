using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	#region EntityDataContractTranslatorBuilder
	/// <summary>
	/// EntityDataContractTranslatorBuilder is a static class that provides a static method BuildNewLink, which will create a new EntityDataContractTranslator or
	/// one of its subclasses when you attach or draw a link between model elements of appropriate types,
	/// respectively. The CanAcceptSource, CanAcceptTarget and CanAcceptSourceAndTarget methods specify which types of
	/// model elements in domain classes are valid source and target elements for EntityDataContractTranslator
	/// links, and should be edited to define all valid configurations, and all invalid configurations. You may also want
	/// to augment it to account for domain specific business rules that should preclude the creation of a link between a
	/// specific source and target element even though they are each of a valid type.
	/// </summary>
	public static class EntityDataContractTranslatorBuilder
	{
		/// <summary>
		/// This method determines which model elements can act as a source element for
		/// new EntityDataContractTranslatorBuilder links. It is used when the link is being created by drawing with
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
			// Only a DataContract can start this link; the target must be an Entity.
			if (candidate == null) return false;
			if (candidate is DataContract) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// This method determines which model elements can act as a target element for
		/// new EntityDataContractTranslatorBuilder links. It is used when the link is being created by drawing with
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
		/// element for new EntityDataContractTranslatorBuilder links.
		/// determine whether a particular source and target element can be linked.
		/// Do not attempt to use this method to perform error handling, instead 
		/// consider modifying the reason text using the technique discussed in the attached
		/// getting started documentation on your
		/// installation directory under \DslReadme\DslFactory\DSLGettingStarted.htm
		/// </summary>
		/// <param name="candidateSource">The indicative source model element.</param>
		/// <param name="candidateTarget">The indicative target model element.</param>
		/// <returns>true if the candidateSource can be related to the candidateTarget via
		/// an EntityDataContractTranslatorBuilder</returns>
		public static bool CanAcceptSourceAndTarget(
			ModelElement candidateSource,
			ModelElement candidateTarget)
		{
			if (candidateSource == null)
			{
				// Both null returns false, but a null source with a non-null target throws.
				if (candidateTarget != null){
					throw new ArgumentNullException("candidateSource");
				}
				return false;
			}
			bool acceptSource = CanAcceptSource(candidateSource);
			// With no target yet, the answer depends on the source type alone.
			if (!acceptSource || candidateTarget == null)
			{
				return acceptSource;
			}
			if ((candidateSource is DataContract))
			{
				if (candidateTarget is Entity)
				{
					// The only rule beyond the types is the duplicate check below. A contract may
					// link to many entities and an entity to many contracts, as long as each pair
					// occurs once.
					DataContract source = (DataContract)candidateSource;
					Entity target = (Entity)candidateTarget;
					// Cannot relate the same source and target more than once
					if (target == null || source == null || EntityDataContractTranslator.GetLinks(source, target).Count > 0) return false;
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
			// Null ends throw before the rules run, so Connect never returns null.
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
				if (source is DataContract)
				{
					if (target is Entity)
					{
						DataContract dataContractSource = (DataContract)source;
						Entity entityTarget = (Entity)target;
						// Only reached after the duplicate check has passed, so each
						// contract/entity pair ends up with at most one link.
						ElementLink link = new EntityDataContractTranslator(dataContractSource, entityTarget);
						// A unique name is set only when the link class declares a name property.
						if (DomainClassInfo.HasNameProperty(link))
						{
							DomainClassInfo.SetUniqueName(link);
						}
						return link;
					}
				}
			}
			// Reached when the pair is the wrong type or is already linked. Callers should check
			// CanAcceptSourceAndTarget first to avoid this exception.
			Debug.Fail("Having agreed that the connection can be accepted we should never fail to make one.");
			throw new System.InvalidOperationException();
		}
	}
	#endregion
}
