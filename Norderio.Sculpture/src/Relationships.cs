using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace Norderio.Sculpture
{
	#region SculptureModelHasEntities domain class

	/// <summary>
	/// MetaClass for domain relationship SculptureModelHasEntities.
	/// </summary>
	[DisplayNameResource("Norderio.Sculpture.SculptureModelHasEntities.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.SculptureModelHasEntities.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainRelationship(IsEmbedding=true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
	[DomainObjectId("0132e535-f3f3-4752-8b31-705ceef061e4")]
	public class SculptureModelHasEntities : ElementLink
	{
		#region Constructor

		/// <summary>
		/// DomainRelationship SculptureModelHasEntities
		/// </summary>
		/// <param name="source">Role instance for domain role 'SculptureModel'.</param>
		/// <param name="target">Role instance for domain role 'Entity'.</param>
		public SculptureModelHasEntities(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.Entity target)
			: base(
				(source != null ? source.Partition : null),
				new RoleAssignment(SculptureModelHasEntities.SculptureModelDomainRoleId, source),
				new RoleAssignment(SculptureModelHasEntities.EntityDomainRoleId, target))
		{
		}

		/// <summary>
		/// DomainRelationship SculptureModelHasEntities
		/// </summary>
		/// <param name="store">Store that will contain the element.</param>
		/// <param name="roleAssignments">List of domain roles and corresponding role players for the new link.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments", Justification="Generated code.")]
		public SculptureModelHasEntities(Store store, params RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}

		/// <summary>
		/// DomainRelationship SculptureModelHasEntities
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="roleAssignments">List of domain roles to play, with corresponding role players.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public SculptureModelHasEntities(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// DomainRelationship SculptureModelHasEntities
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of domain roles to play, with corresponding role players.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments", Justification="Generated code.")]
		public SculptureModelHasEntities(Microsoft.VisualStudio.Modeling.Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// DomainRelationship SculptureModelHasEntities
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of domain roles to play, with corresponding role players.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public SculptureModelHasEntities(Microsoft.VisualStudio.Modeling.Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Domain role 'SculptureModel'


		/// <summary>
		/// MetaRole accessor key.
		/// </summary>
		public static readonly global::System.Guid SculptureModelDomainRoleId = new global::System.Guid(0x716cff3e, 0x7294, 0x4311, 0x8a, 0xd3, 0x48, 0xcd, 0xb3, 0xde, 0x00, 0x1c);

		/// <summary>
		/// Gets or sets the linked 'SculptureModel' role.
		/// </summary>
		[DisplayNameResource("Norderio.Sculpture.SculptureModelHasEntities/SculptureModel.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.SculptureModelHasEntities/SculptureModel.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName="Entities", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasEntities/SculptureModel.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DomainObjectId("716cff3e-7294-4311-8ad3-48cdb3de001c")]
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			// The debugger steps over this accessor, so breakpoints belong in the calling code.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct cast, so a role player of an unexpected type throws InvalidCastException
				// here instead of giving null.
				return (global::Norderio.Sculpture.SculptureModel)DomainRoleInfo.GetRolePlayer(this, SculptureModelHasEntities.SculptureModelDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Rebinds this existing link to another model. This moves the entity between
				// models without deleting and re-creating the link.
				DomainRoleInfo.SetRolePlayer(this, SculptureModelHasEntities.SculptureModelDomainRoleId, value);
			}
		}

		#endregion // SculptureModel Domain Role

		#region Domain role 'Entity'


		/// <summary>
		/// MetaRole accessor key.
		/// </summary>
		public static readonly global::System.Guid EntityDomainRoleId = new global::System.Guid(0x7e6c68c6, 0x5d70, 0x41bf, 0xb5, 0x1d, 0x52, 0x28, 0x66, 0x1d, 0x0a, 0xab);

		/// <summary>
		/// Gets or sets the linked 'Entity' role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName="SculptureModel", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasEntities/Entity.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.ZeroOne)]
		[DomainObjectId("7e6c68c6-5d70-41bf-b51d-5228661d0aab")]
		[DisplayNameResource("Norderio.Sculpture.SculptureModelHasEntities/Entity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.SculptureModelHasEntities/Entity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Entity Entity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct cast; see the SculptureModel getter for the contrast with the static 'as'
				// lookups.
				return (global::Norderio.Sculpture.Entity)DomainRoleInfo.GetRolePlayer(this, SculptureModelHasEntities.EntityDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Points this link at a different entity. The Entity role propagates delete and
				// copy, so the entity now attached is the one removed or copied along with its
				// model.
				DomainRoleInfo.SetRolePlayer(this, SculptureModelHasEntities.EntityDomainRoleId, value);
			}
		}

		#endregion // Entity Domain Role

		#region GetLinkedElements methods

		/// <summary>
		/// Gets the attributes of the 'SculptureModel' role in a 'SculptureModelHasEntities' relationship.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModel GetSculptureModel(global::Norderio.Sculpture.Entity element)
		{
			// Navigates from the Entity side of the link. It gives null when the entity has no
			// parent. The 'as' also turns a role player of another type into null, where the
			// instance getter's direct cast would throw.
			return DomainRoleInfo.GetLinkedElement(element, EntityDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
		}

		/// <summary>
		/// Sets the attributes of the 'SculptureModel' role in a 'SculptureModelHasEntities' relationship.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship properties not set at creation")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification="Source role multiplicity is '0..1'.")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetSculptureModel(global::Norderio.Sculpture.Entity element, global::Norderio.Sculpture.SculptureModel newSculptureModel)
		{
			// Entity is a ZeroOne role, so this replaces the entity's single parent link rather
			// than adding a second one. Whatever the Store does here should happen inside a
			// transaction, like any other model change.
			DomainRoleInfo.SetLinkedElement(element, EntityDomainRoleId, newSculptureModel);
		}

		#endregion // GetLinkedElements methods

		#region Relationship roles collections

		/// <summary>
		/// Get the attributes for the 'Entity' role.
		/// </summary>
		/// <param name="element">Instance of 'SculptureModel'.</param>
		/// <returns>List of 'Entity'.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::Norderio.Sculpture.Entity> GetEntities(global::Norderio.Sculpture.SculptureModel element)
		{
			// This is a live view over the store keyed on the model's source role, not a snapshot.
			// Adding or removing items creates or deletes SculptureModelHasEntities links. Each
			// call builds a new view object.
			return new LinkedElementCollection<global::Norderio.Sculpture.Entity>(element, SculptureModelHasEntities.SculptureModelDomainRoleId);
		}

		#endregion // Relationship collections

		#region Relationship finders

		/// <summary>
		/// Gets a list of links from specified 'SculptureModel'.
		/// </summary>
		/// <param name="sculptureModelInstance">Instance of <see cref="global::Norderio.Sculpture.SculptureModel"/>.</param>
		/// <returns>List of relationship instances or null.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasEntities> GetLinksToEntities(global::Norderio.Sculpture.SculptureModel sculptureModelInstance)
		{
			// Each link has one entity and the model side is ZeroMany, so a model with no entities
			// yields an empty collection here.
			return DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasEntities>(sculptureModelInstance, SculptureModelDomainRoleId);
		}

		/// <summary>
		/// Gets link to the 'SculptureModel' role.
		/// </summary>
		/// <param name="entityInstance">Instance of <see cref="global::Norderio.Sculpture.Entity"/>.</param>
		/// <returns>Instance of <see cref="global::Norderio.Sculpture.SculptureModelHasEntities"/> or <c>null</c>.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship properties not set at creation")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasEntities GetLinkToSculptureModel(global::Norderio.Sculpture.Entity entityInstance)
		{
			// Looks up links from the entity's side, the ZeroOne target role, rather than scanning
			// every link of the model.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasEntities> links = DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasEntities>(entityInstance, global::Norderio.Sculpture.SculptureModelHasEntities.EntityDomainRoleId);
			// Debug.Assert is compiled only into debug builds, so release builds skip this check.
			// The Entity role is declared ZeroOne, so an entity should have at most one
			// parent-model link, and the first link is the only one.
			System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Entity not obeyed.");
			// Returns null when the entity has no containing model, for example before it is
			// embedded or after its link has been removed.
			return (links == null || links.Count == 0) ? null : links[0];
		}

		/// <summary>
		/// Gets a list of links between two instances.
		/// </summary>
		/// <param name="source">Instance of 'SculptureModel'</param>
		/// <param name="target">Instance of 'Entity'</param>
		/// <returns>A <see cref="System.Collections.ObjectModel.ReadOnlyCollection{SculptureModelHasEntities}"/></returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification="Relationship properties not set at creation")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasEntities> GetLinks(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.Entity target)
		{
			System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasEntities> links = new System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasEntities>();
			System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasEntities> candidates = DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasEntities>(source, global::Norderio.Sculpture.SculptureModelHasEntities.SculptureModelDomainRoleId);
			// Only links of this relationship type that start at the given model are scanned. The
			// cost is linear in the number of entities the model holds.
			foreach (global::Norderio.Sculpture.SculptureModelHasEntities candidate in candidates)
			{
				// Equals is called on target, so target must not be null. Otherwise this throws as
				// soon as one candidate link exists.
				if (target.Equals(candidate.Entity))
				{
					links.Add(candidate);
				}
			}
			// Empty when nothing matches. Because an entity can have only one parent link, a
			// non-empty result should hold exactly one link.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets link to specified instances.
		/// </summary>
		/// <param name="source">Instance of 'SculptureModel'</param>
		/// <param name="target">Instance of 'Entity'</param>
		/// <returns>Instance of <see cref="global::Norderio.Sculpture.SculptureModelHasEntities"/> or <c>null</c>.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification="Relationship properties not set at creation")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasEntities GetLink(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.Entity target)
		{
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasEntities> candidates = DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasEntities>(source, SculptureModelHasEntities.SculptureModelDomainRoleId);
			foreach (global::Norderio.Sculpture.SculptureModelHasEntities candidate in candidates)
			{
				// Same non-null requirement on target as in GetLinks. Stops at the first match,
				// which is enough because the Entity role allows one link.
				if (target.Equals(candidate.Entity))
				{
					return candidate;
				}
			}
			// Null when the entity is not embedded in this particular model, even if another model
			// holds it.
			return null;
		}

		#endregion // Relationship finders


		#region Constants for FxCop/SuppressMessage

		#pragma warning disable 1591

		/// <summary>
		/// Domain class SculptureModelHasEntities.DomainClassId.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x0132e535, 0xf3f3, 0x4752, 0x8b, 0x31, 0x70, 0x5c, 0xee, 0xf0, 0x61, 0xe4);

		#pragma warning restore 1591

		#endregion
	}
	#endregion // SculptureModelHasEntities domain class

	#region EntityHasDefaultMethods domain class

	/// <summary>
	/// MetaClass for domain relationship EntityHasDefaultMethods.
	/// </summary>
	[DescriptionResource("Norderio.Sculpture.EntityHasDefaultMethods.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("Norderio.Sculpture.EntityHasDefaultMethods.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainRelationship(IsEmbedding=true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification="Generated code.")]
	[DomainObjectId("31e016a0-d397-4141-a520-189fba20b350")]
	public class EntityHasDefaultMethods : ElementLink
	{
		#region Constructor

		/// <summary>
		/// DomainRelationship EntityHasDefaultMethods
		/// </summary>
		/// <param name="source">Role instance for domain role 'Entity'.</param>
		/// <param name="target">Role instance for domain role 'DefaultMethod'.</param>
		public EntityHasDefaultMethods(global::Norderio.Sculpture.Entity source, global::Norderio.Sculpture.DefaultMethod target)
			: base(
				(source != null ? source.Partition : null),
				new RoleAssignment(EntityHasDefaultMethods.EntityDomainRoleId, source),
				new RoleAssignment(EntityHasDefaultMethods.DefaultMethodDomainRoleId, target))
		{
		}

		/// <summary>
		/// DomainRelationship EntityHasDefaultMethods
		/// </summary>
		/// <param name="store">Store that will contain the element.</param>
		/// <param name="roleAssignments">List of domain roles and corresponding role players for the new link.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments", Justification="Generated code.")]
		public EntityHasDefaultMethods(Store store, params RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}

		/// <summary>
		/// DomainRelationship EntityHasDefaultMethods
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="roleAssignments">List of domain roles to play, with corresponding role players.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public EntityHasDefaultMethods(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartition : null), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// DomainRelationship EntityHasDefaultMethods
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of domain roles to play, with corresponding role players.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1019:DefineAccessorsForAttributeArguments", Justification="Generated code.")]
		public EntityHasDefaultMethods(Microsoft.VisualStudio.Modeling.Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// DomainRelationship EntityHasDefaultMethods
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="roleAssignments">List of domain roles to play, with corresponding role players.</param>
		/// <param name="propertyAssignments">New element property assignments.</param>
		public EntityHasDefaultMethods(Microsoft.VisualStudio.Modeling.Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Domain role 'Entity'


		/// <summary>
		/// MetaRole accessor key.
		/// </summary>
		public static readonly global::System.Guid EntityDomainRoleId = new global::System.Guid(0xda30820, 0xa061, 0x426e, 0xad, 0x43, 0x02, 0x58, 0xb8, 0xae, 0x3c, 0x6a);

		/// <summary>
		/// Gets or sets the linked 'Entity' role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Source, PropertyName="DefaultMethods", PropertyDisplayNameKey="Norderio.Sculpture.EntityHasDefaultMethods/Entity.PropertyDisplayName", Multiplicity=Multiplicity.ZeroMany)]
		[DescriptionResource("Norderio.Sculpture.EntityHasDefaultMethods/Entity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("Norderio.Sculpture.EntityHasDefaultMethods/Entity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectId("0da30820-a061-426e-ad43-0258b8ae3c6a")]
		public virtual global::Norderio.Sculpture.Entity Entity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct cast; an unexpected role-player type throws rather than giving null.
				return (global::Norderio.Sculpture.Entity)DomainRoleInfo.GetRolePlayer(this, EntityHasDefaultMethods.EntityDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this link, and with it the embedded default method, under another entity.
				DomainRoleInfo.SetRolePlayer(this, EntityHasDefaultMethods.EntityDomainRoleId, value);
			}
		}

		#endregion // Entity Domain Role

		#region Domain role 'DefaultMethod'


		/// <summary>
		/// MetaRole accessor key.
		/// </summary>
		public static readonly global::System.Guid DefaultMethodDomainRoleId = new global::System.Guid(0x85023708, 0x82dc, 0x4bbe, 0x89, 0xd8, 0x90, 0xd2, 0x56, 0xd8, 0x01, 0x46);

		/// <summary>
		/// Gets or sets the linked 'DefaultMethod' role.
		/// </summary>
		[DomainRole(DomainRoleOrder.Target, PropertyName="Entity", PropertyDisplayNameKey="Norderio.Sculpture.EntityHasDefaultMethods/DefaultMethod.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=Multiplicity.ZeroOne)]
		[DescriptionResource("Norderio.Sculpture.EntityHasDefaultMethods/DefaultMethod.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("Norderio.Sculpture.EntityHasDefaultMethods/DefaultMethod.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectId("85023708-82dc-4bbe-89d8-90d256d80146")]
		public virtual global::Norderio.Sculpture.DefaultMethod DefaultMethod
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Direct cast, in contrast to the 'as' used by the static GetEntity.
				return (global::Norderio.Sculpture.DefaultMethod)DomainRoleInfo.GetRolePlayer(this, EntityHasDefaultMethods.DefaultMethodDomainRoleId);
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The DefaultMethod role propagates delete and copy, so whichever method this link
				// holds is deleted or copied together with its entity.
				DomainRoleInfo.SetRolePlayer(this, EntityHasDefaultMethods.DefaultMethodDomainRoleId, value);
			}
		}

		#endregion // DefaultMethod Domain Role

		#region GetLinkedElements methods

		/// <summary>
		/// Gets the attributes of the 'Entity' role in a 'EntityHasDefaultMethods' relationship.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.Entity GetEntity(global::Norderio.Sculpture.DefaultMethod element)
		{
			// Navigates from the DefaultMethod side. Null when there is no owning entity or the
			// owner is not an Entity; the 'as' never throws.
			return DomainRoleInfo.GetLinkedElement(element, DefaultMethodDomainRoleId) as global::Norderio.Sculpture.Entity;
		}

		/// <summary>
		/// Sets the attributes of the 'Entity' role in a 'EntityHasDefaultMethods' relationship.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship properties not set at creation")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification="Source role multiplicity is '0..1'.")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetEntity(global::Norderio.Sculpture.DefaultMethod element, global::Norderio.Sculpture.Entity newEntity)
		{
			// DefaultMethod is a ZeroOne role, so this replaces the method's single owner link
			// rather than adding another.
			DomainRoleInfo.SetLinkedElement(element, DefaultMethodDomainRoleId, newEntity);
		}

		#endregion // GetLinkedElements methods

		#region Relationship roles collections

		/// <summary>
		/// Get the attributes for the 'DefaultMethod' role.
		/// </summary>
		/// <param name="element">Instance of 'Entity'.</param>
		/// <returns>List of 'DefaultMethod'.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static LinkedElementCollection<global::Norderio.Sculpture.DefaultMethod> GetDefaultMethods(global::Norderio.Sculpture.Entity element)
		{
			// Live view keyed on the entity's source role. Adding a DefaultMethod to it creates an
			// EntityHasDefaultMethods link, and removing one deletes that link.
			return new LinkedElementCollection<global::Norderio.Sculpture.DefaultMethod>(element, EntityHasDefaultMethods.EntityDomainRoleId);
		}

		#endregion // Relationship collections

		#region Relationship finders

		/// <summary>
		/// Gets a list of links from specified 'Entity'.
		/// </summary>
		/// <param name="entityInstance">Instance of <see cref="global::Norderio.Sculpture.Entity"/>.</param>
		/// <returns>List of relationship instances or null.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.EntityHasDefaultMethods> GetLinksToDefaultMethods(global::Norderio.Sculpture.Entity entityInstance)
		{
			// Empty when the entity holds no default methods, since the Entity role is ZeroMany.
			return DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityHasDefaultMethods>(entityInstance, EntityDomainRoleId);
		}

		/// <summary>
		/// Gets link to the 'Entity' role.
		/// </summary>
		/// <param name="defaultMethodInstance">Instance of <see cref="global::Norderio.Sculpture.DefaultMethod"/>.</param>
		/// <returns>Instance of <see cref="global::Norderio.Sculpture.EntityHasDefaultMethods"/> or <c>null</c>.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship properties not set at creation")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.EntityHasDefaultMethods GetLinkToEntity(global::Norderio.Sculpture.DefaultMethod defaultMethodInstance)
		{
			// Same shape as the entity-to-model lookup: links is dereferenced by the assert before
			// the null check on the next line. In debug builds that check confirms the
			// DefaultMethod role's ZeroOne multiplicity.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityHasDefaultMethods> links = DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityHasDefaultMethods>(defaultMethodInstance, global::Norderio.Sculpture.EntityHasDefaultMethods.DefaultMethodDomainRoleId);
			System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of DefaultMethod not obeyed.");
			// Null when the default method is not embedded in any entity.
			return (links == null || links.Count == 0) ? null : links[0];
		}

		/// <summary>
		/// Gets a list of links between two instances.
		/// </summary>
		/// <param name="source">Instance of 'Entity'</param>
		/// <param name="target">Instance of 'DefaultMethod'</param>
		/// <returns>A <see cref="System.Collections.ObjectModel.ReadOnlyCollection{EntityHasDefaultMethods}"/></returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification="Relationship properties not set at creation")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.EntityHasDefaultMethods> GetLinks(global::Norderio.Sculpture.Entity source, global::Norderio.Sculpture.DefaultMethod target)
		{
			System.Collections.Generic.List<global::Norderio.Sculpture.EntityHasDefaultMethods> links = new System.Collections.Generic.List<global::Norderio.Sculpture.EntityHasDefaultMethods>();
			System.Collections.Generic.IList<global::Norderio.Sculpture.EntityHasDefaultMethods> candidates = DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityHasDefaultMethods>(source, global::Norderio.Sculpture.EntityHasDefaultMethods.EntityDomainRoleId);
			// Scans only this entity's EntityHasDefaultMethods links. The cost grows with the
			// number of default methods the entity holds.
			foreach (global::Norderio.Sculpture.EntityHasDefaultMethods candidate in candidates)
			{
				// target must be non-null because Equals is invoked on it.
				if (target.Equals(candidate.DefaultMethod))
				{
					links.Add(candidate);
				}
			}
			// Empty when no link joins the pair. With the DefaultMethod role at ZeroOne, at most
			// one link is expected.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets link to specified instances.
		/// </summary>
		/// <param name="source">Instance of 'Entity'</param>
		/// <param name="target">Instance of 'DefaultMethod'</param>
		/// <returns>Instance of <see cref="global::Norderio.Sculpture.EntityHasDefaultMethods"/> or <c>null</c>.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification="Relationship not or'd if source is based on cunstructor parameter")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification="Relationship properties not set at creation")]
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.EntityHasDefaultMethods GetLink(global::Norderio.Sculpture.Entity source, global::Norderio.Sculpture.DefaultMethod target)
		{
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityHasDefaultMethods> candidates = DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityHasDefaultMethods>(source, EntityHasDefaultMethods.EntityDomainRoleId);
			foreach (global::Norderio.Sculpture.EntityHasDefaultMethods candidate in candidates)
			{
				// target must be non-null; the first matching link is returned.
				if (target.Equals(candidate.DefaultMethod))
				{
					return candidate;
				}
			}
			// Null when this entity does not hold the given default method.
			return null;
		}

		#endregion // Relationship finders


		#region Constants for FxCop/SuppressMessage

		#pragma warning disable 1591

		/// <summary>
		/// Domain class EntityHasDefaultMethods.DomainClassId.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x31e016a0, 0xd397, 0x4141, 0xa5, 0x20, 0x18, 0x9f, 0xba, 0x20, 0xb3, 0x50);

		#pragma warning restore 1591

		#endregion
	}
	#endregion // EntityHasDefaultMethods domain class
}
