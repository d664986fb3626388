/*
 * Defines the embedding link between a DataContractEnum and the EnumNamedValue elements it owns in
 * a Visual Studio modeling store. Its role attributes declare that an enum may own any number of
 * named values and each named value has one owner. The constructors build a link inside a
 * partition from role assignments. The two role properties read or reassign either end through
 * DomainRoleInfo, keyed by the role ids declared as constants at the end of the class. The static
 * helpers navigate from either end: from a named value to its owner or its single link, and from
 * an enum to its live child collection, its links, or the links that reach one given value.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace Norderio.Sculpture
{
	#region DataContractEnumHasEnumNamedValues domain relationship

	/// <summary>
	/// The 'Data Contract Enum' embeds its 'Enum Named Value' elements.
	/// </summary>
	[DisplayNameResource( "Norderio.Sculpture.DataContractEnumHasEnumNamedValues.DisplayName", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
	[DescriptionResource( "Norderio.Sculpture.DataContractEnumHasEnumNamedValues.Description", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
	[DomainRelationship( IsEmbedding = true )]
	[global::System.CLSCompliant( true )]
	[DomainObjectId( "eb92cb43-4647-40ee-b2d5-b6fe8a75634e" )]
	public class DataContractEnumHasEnumNamedValues : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor

		/// <summary>
		/// DataContractEnumHasEnumNamedValues domain relationship constructor.
		/// </summary>
		public DataContractEnumHasEnumNamedValues(global::Norderio.Sculpture.DataContractEnum source, global::Norderio.Sculpture.EnumNamedValue target)
			: base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId, target)}, null)
		{
		}

		/// <summary>
		/// DataContractEnumHasEnumNamedValues domain relationship constructor.
		/// </summary>
		public DataContractEnumHasEnumNamedValues( global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base( (store != null ? store.DefaultPartition : null), roleAssignments, null )
		{
		}

		/// <summary>
		/// DataContractEnumHasEnumNamedValues domain relationship constructor.
		/// </summary>
		public DataContractEnumHasEnumNamedValues( global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base( (store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments )
		{
		}

		/// <summary>
		/// DataContractEnumHasEnumNamedValues domain relationship constructor.
		/// </summary>
		public DataContractEnumHasEnumNamedValues( global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base( partition, roleAssignments, null )
		{
		}

		/// <summary>
		/// DataContractEnumHasEnumNamedValues domain relationship constructor.
		/// </summary>
		public DataContractEnumHasEnumNamedValues( global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base( partition, roleAssignments, propertyAssignments )
		{
		}

		#endregion // Constructor

		#region Domain Roles
		
		/// <summary>
		/// The role played by a DataContractEnum instance in a DataContractEnumHasEnumNamedValues relationship.
		/// </summary>
		[DisplayNameResource( "Norderio.Sculpture.DataContractEnumHasEnumNamedValues/DataContractEnum.DisplayName", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
		[DescriptionResource( "Norderio.Sculpture.DataContractEnumHasEnumNamedValues/DataContractEnum.Description", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
		[DomainRole(DomainRoleOrder.Source, PropertyName="EnumNamedValues", PropertyDisplayNameKey="Norderio.Sculpture.DataContractEnumHasEnumNamedValues/DataContractEnum.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId( "61f62cbe-568d-433a-97d5-7b1d6cf987df" )]
		public virtual global::Norderio.Sculpture.DataContractEnum DataContractEnum
		{
			// DebuggerStepThrough makes the debugger step over this accessor and the other
			// attributed accessors and helpers rather than into them, so stepping through caller
			// code stays on the caller's lines.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Asks the store for whichever element currently fills the source (enum) role of
				// this link, looked up by DataContractEnumDomainRoleId, and casts it to the
				// concrete enum type.
				return (global::Norderio.Sculpture.DataContractEnum)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the source role moves this existing link to a different enum while
				// its target stays the same. The embedded named value therefore changes owner
				// without a new link being created.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Gets the reference to the DataContractEnum where the specified EnumNamedValue is the value of the EnumNamedValue role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.DataContractEnum GetDataContractEnum(global::Norderio.Sculpture.EnumNamedValue element)
		{
			// Starts from the named value and crosses its own role to the element at the opposite
			// end. The as-cast gives null instead of throwing when that element is not a
			// DataContractEnum.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId) as global::Norderio.Sculpture.DataContractEnum;
		}

		/// <summary>
		/// Sets the DataContractEnum that plays the DataContractEnum role for the specified EnumNamedValue.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetDataContractEnum(global::Norderio.Sculpture.EnumNamedValue element, global::Norderio.Sculpture.DataContractEnum newDataContractEnum)
		{
			// The value's own role id is passed, so the store rewires the single link on the
			// value's side to point at newDataContractEnum. This keeps the value at one owner
			// instead of adding a second link.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId, newDataContractEnum);
		}
		

		/// <summary>
		/// The role played by an EnumNamedValue instance in a DataContractEnumHasEnumNamedValues relationship.
		/// </summary>
		[DisplayNameResource( "Norderio.Sculpture.DataContractEnumHasEnumNamedValues/EnumNamedValue.DisplayName", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
		[DescriptionResource( "Norderio.Sculpture.DataContractEnumHasEnumNamedValues/EnumNamedValue.Description", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
		[DomainRole(DomainRoleOrder.Target, PropertyName="DataContractEnum", PropertyDisplayNameKey="Norderio.Sculpture.DataContractEnumHasEnumNamedValues/EnumNamedValue.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.One)]
		[DomainObjectId( "052d2843-2b4c-45ba-b0db-97fb0fe4a11a" )]
		public virtual global::Norderio.Sculpture.EnumNamedValue EnumNamedValue
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Mirror of the source getter: it reads the element in the target role by
				// EnumNamedValueDomainRoleId and casts it to EnumNamedValue.
				return (global::Norderio.Sculpture.EnumNamedValue)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Swaps which named value this link embeds while the owning enum on the source
				// side stays unchanged.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId, value);
			}
		}
		
		/// <summary>
		/// Gets a collection of EnumNamedValue where the DataContractEnum role is played the specified DataContractEnum instance,
		/// and the EnumNamedValue role is played by an instance of EnumNamedValue.
		/// </summary>
		/// <param name="element">The role player for the DataContractEnum domain role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.EnumNamedValue> GetEnumNamedValues(global::Norderio.Sculpture.DataContractEnum element)
		{
			// Returns a collection bound to the enum and its source role, not a snapshot. It
			// reflects links added or removed later, and adding a named value through it creates a
			// link of this relationship.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.EnumNamedValue>(element, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId);
		}
		
	
		
		/// <summary>
		/// Returns readonly list of all DataContractEnumHasEnumNamedValues relationship instances where specified DataContractEnum instance is playing the DataContractEnum role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues> GetLinksToEnumNamedValues(global::Norderio.Sculpture.DataContractEnum dataContractEnumInstance)
		{
			// Yields the link objects rather than the named values, as a read-only collection. For
			// an enum that owns nothing, the collection is empty.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues>(dataContractEnumInstance, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId);
		}
		
		/// <summary>
		/// Returns reference to the DataContractEnumHasEnumNamedValues relationship instance of the specified EnumNamedValue.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues GetLinkToDataContractEnum(global::Norderio.Sculpture.EnumNamedValue enumNamedValueInstance)
		{
			// Looks up from the value's side. The declared multiplicity of one on that side allows
			// at most one link, so only zero or one entries are expected.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues>(enumNamedValueInstance, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId); 
			// Debug.Assert is compiled only into debug builds. In a release build, a value with
			// two links would pass silently and the method would return links[0].
			global::System.Diagnostics.Debug.Assert( (links.Count <= 1), "Multiplicity of EnumNamedValue not obeyed." );
			// Zero links means the value has no owner at the moment. The caller then gets null
			// rather than an exception or an empty list.
			if ( links.Count == 0 )
					{
						return null;
					}
					else
					{
						// Exactly one link remains after the checks above, and it is returned as
						// is.
						return links[0];
					} 
		}
		/// <summary>
		/// Returns a list of DataContractEnumHasEnumNamedValues instances that relate the two specified instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues> GetLinks(global::Norderio.Sculpture.DataContractEnum source, global::Norderio.Sculpture.EnumNamedValue target)
		{
			// Collects every matching link instead of stopping at the first, so two links between
			// the same pair would both be returned. When nothing matches, the result is an empty
			// read-only list, never null.
			global::System.Collections.Generic.List<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues> found = new global::System.Collections.Generic.List<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues>();
			// Scans only the links leaving the source enum, so the cost grows with the number of
			// values that enum owns, not with the size of the store.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues>(source, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId); 
			foreach (global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues link in links)
			{
				// Equals is called on target, so target must be non-null whenever source has
				// links. For example, three links where one points at target give a one-element
				// list.
				if (target.Equals(link.EnumNamedValue))
				{
					found.Add(link);
				}
			}
			// AsReadOnly wraps the local list without copying it. Because the list is never
			// exposed elsewhere, the caller gets a fixed result that later link changes do not
			// alter.
			return found.AsReadOnly();
		}
		/// <summary>
		/// Returns reference to the DataContractEnumHasEnumNamedValues relationship instance that relates the two specified instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues GetLink(global::Norderio.Sculpture.DataContractEnum source, global::Norderio.Sculpture.EnumNamedValue target)
		{
			// Same source-side scan as GetLinks, but it stops at the first match, so a duplicate
			// link after it is never seen.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues>(source, global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId); 
				foreach (global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues link in links)
				{
					// Compares by target.Equals, so the same non-null precondition on target holds
					// here as in GetLinks.
					if (target.Equals(link.EnumNamedValue))
					{
						// Returns on the first hit; the loop stops without visiting the remaining
						// links.
						return link;
					}
				}
				// No link from source reaches target, which includes the case where source owns no
				// named values. The result is null rather than an empty value.
				return null;
		}
		#endregion // Domain Roles

		#region Constants
		/// <summary>
		/// DomainClass id for the DataContractEnumHasEnumNamedValues domain relationship.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xeb92cb43, 0x4647, 0x40ee, 0xb2, 0xd5, 0xb6, 0xfe, 0x8a, 0x75, 0x63, 0x4e);

		/// <summary>
		/// DomainRole 'Data Contract Enum' id.
		/// </summary>
		public static readonly global::System.Guid DataContractEnumDomainRoleId = new global::System.Guid(0x61f62cbe, 0x568d, 0x433a, 0x97, 0xd5, 0x7b, 0x1d, 0x6c, 0xf9, 0x87, 0xdf);

		/// <summary>
		/// DomainRole 'Enum Named Value' id.
		/// </summary>
		public static readonly global::System.Guid EnumNamedValueDomainRoleId = new global::System.Guid(0x052d2843, 0x2b4c, 0x45ba, 0xb0, 0xdb, 0x97, 0xfb, 0x0f, 0xe4, 0xa1, 0x1a);
		#endregion
	}
	#endregion // DataContractEnumHasEnumNamedValues domain relationship
}
