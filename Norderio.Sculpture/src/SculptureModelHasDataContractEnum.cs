/*
 * Defines the embedding link between a SculptureModel and the DataContractEnum elements it owns.
 * Its role attributes declare that a model may hold any number of enums and each enum has one
 * owning model. The constructors place a new link in a partition, taken from the source element,
 * the store's default partition, or an explicit argument. The two role properties read or reassign
 * either end through DomainRoleInfo, using the role ids declared as constants. The static helpers
 * navigate downward from a model to its enums or links, and upward from an enum to its owning
 * model or its single link.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace Norderio.Sculpture
{
	#region SculptureModelHasDataContractEnum domain relationship

	/// <summary>
	/// The 'Sculpture Model' embeds its 'Data Contract Enum' elements.
	/// </summary>
	[DisplayNameResource( "Norderio.Sculpture.SculptureModelHasDataContractEnum.DisplayName", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
	[DescriptionResource( "Norderio.Sculpture.SculptureModelHasDataContractEnum.Description", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
	[DomainRelationship( IsEmbedding = true )]
	[global::System.CLSCompliant( true )]
	[DomainObjectId( "d8499e26-8640-4b4c-9b30-63aa97ee71be" )]
	public class SculptureModelHasDataContractEnum : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor

		/// <summary>
		/// SculptureModelHasDataContractEnum domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataContractEnum(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.DataContractEnum target)
			: base((source != null ? source.Partition : null), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.SculptureModelHasDataContractEnum.SculptureModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::Norderio.Sculpture.SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId, target)}, null)
		{
		}

		/// <summary>
		/// SculptureModelHasDataContractEnum domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataContractEnum( global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base( (store != null ? store.DefaultPartition : null), roleAssignments, null )
		{
		}

		/// <summary>
		/// SculptureModelHasDataContractEnum domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataContractEnum( global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base( (store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments )
		{
		}

		/// <summary>
		/// SculptureModelHasDataContractEnum domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataContractEnum( global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base( partition, roleAssignments, null )
		{
		}

		/// <summary>
		/// SculptureModelHasDataContractEnum domain relationship constructor.
		/// </summary>
		public SculptureModelHasDataContractEnum( global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base( partition, roleAssignments, propertyAssignments )
		{
		}

		#endregion // Constructor

		#region Domain Roles
		/// <summary>
		/// The role played by a SculptureModel instance in a SculptureModelHasDataContractEnum relationship.
		/// </summary>
		[DisplayNameResource( "Norderio.Sculpture.SculptureModelHasDataContractEnum/SculptureModel.DisplayName", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
		[DescriptionResource( "Norderio.Sculpture.SculptureModelHasDataContractEnum/SculptureModel.Description", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
		[DomainRole(DomainRoleOrder.Source, PropertyName="DataContractEnum", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasDataContractEnum/SculptureModel.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId( "ebe31749-9d63-47e1-a6aa-8eb01a72b840" )]
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			// DebuggerStepThrough lets the debugger step over this accessor rather than into it.
			// The same applies to the other attributed members.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the element filling the source role of this link, found by
				// SculptureModelDomainRoleId, and casts it to SculptureModel.
				return (global::Norderio.Sculpture.SculptureModel)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.SculptureModelDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Reassigning the source role moves this existing link, and so the enum it embeds,
				// under another model. The enum on the target side is untouched.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.SculptureModelDomainRoleId, value);
			}
		}
	
		/// <summary>
		/// Gets the reference to the SculptureModel where the specified DataContractEnum is the value of the DataContractEnum role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModel GetSculptureModel(global::Norderio.Sculpture.DataContractEnum element)
		{
			// Navigates from the enum across its own role to the model at the far end. The as-cast
			// turns any non-model result into null instead of an exception.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
		}

		/// <summary>
		/// Sets the SculptureModel that plays the SculptureModel role for the specified DataContractEnum.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetSculptureModel(global::Norderio.Sculpture.DataContractEnum element, global::Norderio.Sculpture.SculptureModel newSculptureModel)
		{
			// The enum's own role id is used, so the store replaces the enum's single owning link
			// with one to newSculptureModel rather than adding another owner.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId, newSculptureModel);
		}
		
		/// <summary>
		/// Gets a collection of DataContractEnum where the SculptureModel role is played the specified SculptureModel instance,
		/// and the DataContractEnum role is played by an instance of DataContractEnum.
		/// </summary>
		/// <param name="element">The role player for the SculptureModel domain role.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataContractEnum> GetDataContractEnum(global::Norderio.Sculpture.SculptureModel element)
		{
			// Despite the singular name, this returns a live collection of every enum owned by the
			// model. It follows later link changes, and adding to it creates links of this
			// relationship.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataContractEnum>(element, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.SculptureModelDomainRoleId);
		}
		
	
		
		/// <summary>
		/// Returns readonly list of all SculptureModelHasDataContractEnum relationship instances where specified SculptureModel instance is playing the SculptureModel role.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasDataContractEnum> GetLinksToDataContractEnum(global::Norderio.Sculpture.SculptureModel sculptureModelInstance)
		{
			// Returns the link objects for the model's enums rather than the enums themselves. A
			// model that owns no enums gives an empty read-only collection.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataContractEnum>(sculptureModelInstance, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.SculptureModelDomainRoleId);
		}
		
		/// <summary>
		/// Returns reference to the SculptureModelHasDataContractEnum relationship instance of the specified DataContractEnum.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasDataContractEnum GetLinkToSculptureModel(global::Norderio.Sculpture.DataContractEnum dataContractEnumInstance)
		{
			// Queries from the enum's side, where the declared multiplicity of one limits the
			// result to zero or one link.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasDataContractEnum> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataContractEnum>(dataContractEnumInstance, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId); 
			// The assertion runs only in debug builds. In release builds, an enum with several
			// owning links would not be reported and the first link would be returned.
			global::System.Diagnostics.Debug.Assert( (links.Count <= 1), "Multiplicity of DataContractEnum not obeyed." );
			// With no link, the enum currently has no owning model, and the method reports this as
			// null.
			if ( links.Count == 0 )
					{
						return null;
					}
					else
					{
						// The single owning link is returned directly.
						return links[0];
					} 
		}
		/// <summary>
		/// Returns a list of SculptureModelHasDataContractEnum instances that relate the two specified instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasDataContractEnum> GetLinks(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.DataContractEnum target)
		{
			// Gathers all matching links, so repeated links between one model and one enum would
			// all appear. With no match, the result is an empty list, not null.
			global::System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasDataContractEnum> found = new global::System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasDataContractEnum>();
			// Only links leaving the source model are scanned, so the work is proportional to how
			// many enums that model owns.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasDataContractEnum> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataContractEnum>(source, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.SculptureModelDomainRoleId); 
			foreach (global::Norderio.Sculpture.SculptureModelHasDataContractEnum link in links)
			{
				// Equals is invoked on target, so target must not be null whenever the model has
				// links. For example, a model with four enums, one of them target, yields one
				// link.
				if (target.Equals(link.DataContractEnum))
				{
					found.Add(link);
				}
			}
			// The local list is wrapped read-only without copying. Since no other reference to it
			// exists, the caller receives a fixed snapshot.
			return found.AsReadOnly();
		}
		/// <summary>
		/// Returns reference to the SculptureModelHasDataContractEnum relationship instance that relates the two specified instances.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasDataContractEnum GetLink(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.DataContractEnum target)
		{
			// Walks the same source-side links as GetLinks, but it returns as soon as one reaches
			// target.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasDataContractEnum> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasDataContractEnum>(source, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.SculptureModelDomainRoleId); 
				foreach (global::Norderio.Sculpture.SculptureModelHasDataContractEnum link in links)
				{
					// As in GetLinks, target must be non-null here if the model owns any enums.
					if (target.Equals(link.DataContractEnum))
					{
						// The first matching link wins, and any later duplicate is never examined.
						return link;
					}
				}
				// Reached when no link from source ends at target, including a model that owns no
				// enums. The result is null, unlike GetLinks, which returns an empty list.
				return null;
		}
		
		
		
		/// <summary>
		/// The role played by a DataContractEnum instance in a SculptureModelHasDataContractEnum relationship.
		/// </summary>
		[DisplayNameResource( "Norderio.Sculpture.SculptureModelHasDataContractEnum/DataContractEnum.DisplayName", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
		[DescriptionResource( "Norderio.Sculpture.SculptureModelHasDataContractEnum/DataContractEnum.Description", typeof( global::Norderio.Sculpture.SculptureDomainModel ), "Norderio.Sculpture.GeneratedCode.DomainModelResx" )]
		[DomainRole(DomainRoleOrder.Target, PropertyName="SculptureModel", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasDataContractEnum/DataContractEnum.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.One)]
		[DomainObjectId( "056ec215-11cf-4388-91d5-c990a2cbef51" )]
		public virtual global::Norderio.Sculpture.DataContractEnum DataContractEnum
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the element in the target role by DataContractEnumDomainRoleId and casts
				// it to DataContractEnum.
				return (global::Norderio.Sculpture.DataContractEnum)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Replaces the enum this link embeds, while the owning model on the source side
				// stays the same.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId, value);
			}
		}
		#endregion // Domain Roles

		#region Constants
		/// <summary>
		/// DomainClass id for the SculptureModelHasDataContractEnum domain relationship.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd8499e26, 0x8640, 0x4b4c, 0x9b, 0x30, 0x63, 0xaa, 0x97, 0xee, 0x71, 0xbe);

		/// <summary>
		/// DomainRole 'Sculpture Model' id.
		/// </summary>
		public static readonly global::System.Guid SculptureModelDomainRoleId = new global::System.Guid(0xebe31749, 0x9d63, 0x47e1, 0xa6, 0xaa, 0x8e, 0xb0, 0x1a, 0x72, 0xb8, 0x40);

		/// <summary>
		/// DomainRole 'Data Contract Enum' id.
		/// </summary>
		public static readonly global::System.Guid DataContractEnumDomainRoleId = new global::System.Guid(0x056ec215, 0x11cf, 0x4388, 0x91, 0xd5, 0xc9, 0x90, 0xa2, 0xcb, 0xef, 0x51);
		#endregion
	}
	#endregion // SculptureModelHasDataContractEnum domain relationship
}
