/*
 * Declares three CLS-compliant enumerations for the Sculpture domain model: access modifier, kind
 * of managed entity and query style. Each member has a DescriptionResource attribute. The
 * attribute names a resource key, SculptureDomainModel as the owning type and the generated resx
 * base name, so each member's description text comes from resources.
 */
using System;

namespace Norderio.Sculpture
{
    [CLSCompliant(true)]
	public enum AccessModifier
	{
		/// <summary>
		/// Numbering starts at 1, so the default value 0 of an uninitialized AccessModifier matches
		/// no named member.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.AccessModifier/Public.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		Public = 1,
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.AccessModifier/Internal.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		Internal = 2,
	}

    [CLSCompliant(true)]
    public enum ManagedEntityType
    {
    	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedEntityType/Table.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    	Table = 1,
    	/// <summary>
    	/// Members are numbered explicitly, so reordering the declarations leaves each value
    	/// unchanged.
    	/// </summary>
    	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedEntityType/View.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    	View = 2,
    	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedEntityType/StoredProcedure.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    	StoredProcedure = 3,
    }
    
    [CLSCompliant(true)]
	public enum QueryType
	{
		/// <summary>
		/// As in the other enums here, values start at 1, and 0 is not a named QueryType.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.QueryType/InlineQueries.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		InlineQueries = 1,
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.QueryType/StoredProcedures.Description", typeof(SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		StoredProcedures = 2,
	}
}
