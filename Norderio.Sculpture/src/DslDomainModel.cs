using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDesign = global::Microsoft.VisualStudio.Modeling.Design;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
// DslDomainModel.cs - Contains new domain class and domain relationship declarations for namespace: Norderio.Sculpture
//
namespace Norderio.Sculpture
{
	#region SculptureDomainModel Domain Specific Language

	#region Domain Relationship declarations

	#region SculptureModelHasComments domain relationship

	/// <summary>
	/// Domain relationship SculptureModelHasComments. 
	/// </summary>
	[DslDesign::DisplayNameResource("Norderio.Sculpture.SculptureModelHasComments.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("Norderio.Sculpture.SculptureModelHasComments.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainObjectId("02e3c231-a483-4f53-8a45-ffad86de0b05")]
	[DslModeling::DomainRelationship(IsEmbedding = true)]
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design","CA1020:AvoidNamespacesWithFewTypes", Justification="Generated code.")]
	public class SculptureModelHasComments : DslModeling::ElementLink
	{
		/// <summary>
		/// SculptureModelHasComments Constructor.
		/// </summary>
		public SculptureModelHasComments(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.Comment target)
			: base(source!=null ? source.Partition : null, new DslModeling::RoleAssignment[]{new DslModeling::RoleAssignment(SculptureModelHasComments.SculptureModelDomainRoleId, source), new DslModeling::RoleAssignment(SculptureModelHasComments.CommentDomainRoleId, target)}, null){}
		/// <summary>
		/// SculptureModelHasComments Constructor
		/// </summary>
		public SculptureModelHasComments(DslModeling::Store store, params DslModeling::RoleAssignment[] roleAssignments)
			: base(store!=null ? store.DefaultPartition : null, roleAssignments, null){}
		/// <summary>
		/// SculptureModelHasComments Constructor
		/// </summary>
		public SculptureModelHasComments(DslModeling::Store store, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: base(store!=null ? store.DefaultPartition : null, roleAssignments, propertyAssignments){}
		/// <summary>
		/// SculptureModelHasComments Constructor
		/// </summary>
		public SculptureModelHasComments(DslModeling::Partition partition, params DslModeling::RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null){}
		/// <summary>
		/// SculptureModelHasComments Constructor
		/// </summary>
		public SculptureModelHasComments(DslModeling::Partition partition, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments){}

		#region Constants
		/// <summary>
		/// Domain Class Id for SculptureModelHasComments.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x02e3c231, 0xa483, 0x4f53, 0x8a, 0x45, 0xff, 0xad, 0x86, 0xde, 0xb, 0x5);
		#endregion

		#region SculptureModel domain role
		/// <summary>
		/// Domain Role Id for SculptureModelHasComments.SculptureModel.
		/// </summary>
		public static readonly global::System.Guid SculptureModelDomainRoleId = new global::System.Guid(0x16f86e6c, 0x2b67, 0x4b20, 0x83, 0xc0, 0x17, 0x5a, 0x91, 0xed, 0x17, 0xd2);
		/// <summary>
		/// Gets or sets the domain role instance of type <see cref="Norderio.Sculpture.SculptureModel"/>.
		/// Related information: <see cref="Norderio.Sculpture.SculptureModelHasComments.Comment"/>.
		/// </summary>
		[DslDesign::DisplayNameResource("Norderio.Sculpture.SculptureModelHasComments/SculptureModel.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("Norderio.Sculpture.SculptureModelHasComments/SculptureModel.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Source, PropertyDisplayNameKey = "Norderio.Sculpture.SculptureModelHasComments/SculptureModel.PropertyDisplayName", PropertyName = "Comments", Multiplicity = DslModeling::Multiplicity.ZeroMany)]
		[DslModeling::DomainObjectId("16f86e6c-2b67-4b20-83c0-175a91ed17d2")]

		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast throws InvalidCastException if the player in the SculptureModel role is
				// not a SculptureModel, so the role order passed to the constructors must match
				// these role ids.
				return (global::Norderio.Sculpture.SculptureModel)DslModeling::DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasComments.SculptureModelDomainRoleId);
			}
			// Changing the source player re-parents this existing link to another model without
			// creating a new link.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasComments.SculptureModelDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the SculptureModel instance in the relationship SculptureModelHasComments that targets the parameter instance with the SculptureModel domain role. 
		/// Related information: <see cref="Norderio.Sculpture.SculptureModelHasComments.SetSculptureModel(Norderio.Sculpture.Comment, global::Norderio.Sculpture.SculptureModel)"/>, <see cref="Norderio.Sculpture.SculptureModelHasComments.Comment"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModel GetSculptureModel(global::Norderio.Sculpture.Comment element)
		{
			// The id passed is the role the argument plays (Comment), not the role of the element
			// returned, and GetLinkedElement resolves the opposite end from it. Swapping in
			// SculptureModelDomainRoleId would walk the link the wrong way. "as" yields null when
			// the comment has no model link yet.
			return DslModeling::DomainRoleInfo.GetLinkedElement(element, global::Norderio.Sculpture.SculptureModelHasComments.CommentDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
		}
		/// <summary>
		/// Sets the SculptureModel instance in the relationship SculptureModelHasComments that targets the parameter instance with the SculptureModel domain role. 
		/// Related information: <see cref="Norderio.Sculpture.SculptureModelHasComments.GetSculptureModel(Norderio.Sculpture.Comment)"/>, <see cref="Norderio.Sculpture.SculptureModelHasComments.Comment"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetSculptureModel(global::Norderio.Sculpture.Comment element, global::Norderio.Sculpture.SculptureModel newSculptureModel)
		{
			// Keyed on the comment's role because the Comment end has Multiplicity One: a comment
			// has at most one model link, and this call sets the far end of that single link.
			DslModeling::DomainRoleInfo.SetLinkedElement(element, global::Norderio.Sculpture.SculptureModelHasComments.CommentDomainRoleId, newSculptureModel);
		}
		#endregion
		#region Comment domain role
		/// <summary>
		/// Domain Role Id for SculptureModelHasComments.Comment.
		/// </summary>
		public static readonly global::System.Guid CommentDomainRoleId = new global::System.Guid(0xca19d56f, 0x00e6, 0x423c, 0xaf, 0x61, 0xbe, 0x6e, 0x77, 0x41, 0x8e, 0x8e);
		/// <summary>
		/// Gets or sets the domain role instance of type <see cref="Norderio.Sculpture.Comment"/>.
		/// Related information: <see cref="Norderio.Sculpture.SculptureModelHasComments.SculptureModel"/>.
		/// </summary>
		[DslDesign::DisplayNameResource("Norderio.Sculpture.SculptureModelHasComments/Comment.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("Norderio.Sculpture.SculptureModelHasComments/Comment.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Target, PropertyName = "SculptureModel", PropertyDisplayNameKey = "Norderio.Sculpture.SculptureModelHasComments/Comment.PropertyDisplayName", PropagatesDelete = true, Multiplicity = DslModeling::Multiplicity.One)]
		[DslModeling::DomainObjectId("ca19d56f-00e6-423c-af61-be6e77418e8e")]

		public virtual global::Norderio.Sculpture.Comment Comment
		{
			// The Comment role has PropagatesDelete set, so deleting this link also deletes the
			// comment; a comment cannot outlive its embedding in a model.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Same cast rule as the SculptureModel getter: the player in the Comment role must
				// be a Comment.
				return (global::Norderio.Sculpture.Comment)DslModeling::DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasComments.CommentDomainRoleId);
			}
			// Replacing the target moves the link to another comment; the old comment loses its
			// only embedding link.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.SculptureModelHasComments.CommentDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets instances of <see cref="Norderio.Sculpture.SculptureModelHasComments"/> that target the parameter instance with the <see cref="Norderio.Sculpture.SculptureModelHasComments.Comment"/> domain role.
		/// Related information: <see cref="Norderio.Sculpture.SculptureModelHasComments.GetLinkToSculptureModel(Norderio.Sculpture.Comment)"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Comment> GetComments(global::Norderio.Sculpture.SculptureModel element)
		{
			// Built over the model's source role, so the collection holds the comments at the far
			// end of this model's links. A new wrapper is created on every call rather than
			// cached.
			return new DslModeling::LinkedElementCollection<global::Norderio.Sculpture.Comment>(element, global::Norderio.Sculpture.SculptureModelHasComments.SculptureModelDomainRoleId);
		}
		/// <summary>
		/// Gets a List of <see cref="Norderio.Sculpture.SculptureModelHasComments"/> instances that target the parameter instance with the Comment domain role. 
		/// Related information: <see cref="Norderio.Sculpture.SculptureModelHasComments.GetSculptureModel(Norderio.Sculpture.Comment)"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasComments> GetLinksToComments(global::Norderio.Sculpture.SculptureModel sculptureModelInstance)
		{
			// Returns the link objects rather than the comments; empty, not null, when the model
			// has no comments.
			return DslModeling::DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasComments>(sculptureModelInstance, global::Norderio.Sculpture.SculptureModelHasComments.SculptureModelDomainRoleId);
		}
		/// <summary>
		/// Gets a <see cref="Norderio.Sculpture.SculptureModelHasComments"/> instance that targets the parameter instance with the Comment domain role. 
		/// Related information: <see cref="Norderio.Sculpture.SculptureModelHasComments.GetLinksToComments(Norderio.Sculpture.SculptureModel)"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasComments GetLinkToSculptureModel(global::Norderio.Sculpture.Comment commentInstance)
		{
			// Looked up from the comment's side, so at most one link is expected because of the
			// One multiplicity on the Comment role.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasComments> links = DslModeling::DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasComments>(commentInstance, global::Norderio.Sculpture.SculptureModelHasComments.CommentDomainRoleId);
			// Debug.Assert is compiled only in DEBUG builds; in release a broken multiplicity is
			// not reported and the first link is returned.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Comment not obeyed.");
			// Null when the comment is not embedded yet, so callers must handle a missing parent.
			return links.Count == 0 ? null : links[0];
		}
		/// <summary>
		/// Gets a List of <see cref="Norderio.Sculpture.SculptureModelHasComments"/> instances between the specified role players.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.SculptureModelHasComments> GetLinks(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.Comment target)
		{
			// A fresh list per call, so the returned read-only view is not shared with other
			// callers.
			global::System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasComments> filteredLinks = new global::System.Collections.Generic.List<global::Norderio.Sculpture.SculptureModelHasComments>();
			// Scans every link of the source model, so cost grows with the number of comments the
			// model holds.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasComments> allLinks = DslModeling::DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasComments>(source, global::Norderio.Sculpture.SculptureModelHasComments.SculptureModelDomainRoleId);
			foreach(global::Norderio.Sculpture.SculptureModelHasComments link in allLinks)
			{
				// target must not be null: Equals is called on it, so a null target throws
				// NullReferenceException, even when the model has no links only if the loop runs.
				// A link whose Comment is null simply does not match.
				if (target.Equals(link.Comment))
				{
					filteredLinks.Add(link);
				}
			}
			// Because a comment has at most one model link, this list holds zero or one entry in a
			// model that keeps its multiplicity.
			return filteredLinks.AsReadOnly();
		}
		/// <summary>
		/// Gets the <see cref="Norderio.Sculpture.SculptureModelHasComments"/> instance that targets the parameter instance with the Comment domain role. 
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasComments GetLink(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.Comment target)
		{
			// Same linear scan as GetLinks, but stops at the first match instead of collecting
			// all.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasComments> allLinks = DslModeling::DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasComments>(source, global::Norderio.Sculpture.SculptureModelHasComments.SculptureModelDomainRoleId);
			foreach(global::Norderio.Sculpture.SculptureModelHasComments link in allLinks)
			{
				// Same precondition as in GetLinks: a null target throws once any link is
				// examined.
				if (target.Equals(link.Comment))
				{
					return link;
				}
			}
			// Null when the comment is not embedded in this model, including when it belongs to a
			// different one.
			return null;
		}
		#endregion
	}
	#endregion

	#region EntityHasCustomMethods domain relationship

	/// <summary>
	/// Domain relationship EntityHasCustomMethods. 
	/// </summary>
	[DslDesign::DisplayNameResource("Norderio.Sculpture.EntityHasCustomMethods.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DslDesign::DescriptionResource("Norderio.Sculpture.EntityHasCustomMethods.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DslModeling::DomainObjectId("8840c0ae-5ead-479b-b2c2-7a4ff014a1cb")]
	[DslModeling::DomainRelationship(IsEmbedding = true)]
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design","CA1020:AvoidNamespacesWithFewTypes", Justification="Generated code.")]
	public class EntityHasCustomMethods : DslModeling::ElementLink
	{
		/// <summary>
		/// EntityHasCustomMethods Constructor.
		/// </summary>
		public EntityHasCustomMethods(global::Norderio.Sculpture.Entity source, global::Norderio.Sculpture.CustomMethod target)
			: base(source!=null ? source.Partition : null, new DslModeling::RoleAssignment[]{new DslModeling::RoleAssignment(EntityHasCustomMethods.EntityDomainRoleId, source), new DslModeling::RoleAssignment(EntityHasCustomMethods.CustomMethodDomainRoleId, target)}, null){}
		/// <summary>
		/// EntityHasCustomMethods Constructor
		/// </summary>
		public EntityHasCustomMethods(DslModeling::Store store, params DslModeling::RoleAssignment[] roleAssignments)
			: base(store!=null ? store.DefaultPartition : null, roleAssignments, null){}
		/// <summary>
		/// EntityHasCustomMethods Constructor
		/// </summary>
		public EntityHasCustomMethods(DslModeling::Store store, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: base(store!=null ? store.DefaultPartition : null, roleAssignments, propertyAssignments){}
		/// <summary>
		/// EntityHasCustomMethods Constructor
		/// </summary>
		public EntityHasCustomMethods(DslModeling::Partition partition, params DslModeling::RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null){}
		/// <summary>
		/// EntityHasCustomMethods Constructor
		/// </summary>
		public EntityHasCustomMethods(DslModeling::Partition partition, DslModeling::RoleAssignment[] roleAssignments, DslModeling::PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments){}

		#region Constants
		/// <summary>
		/// Domain Class Id for EntityHasCustomMethods.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x8840c0ae, 0x5ead, 0x479b, 0xb2, 0xc2, 0x7a, 0x4f, 0xf0, 0x14, 0xa1, 0xcb);
		#endregion

		#region Entity domain role
		/// <summary>
		/// Domain Role Id for EntityHasCustomMethods.Entity.
		/// </summary>
		public static readonly global::System.Guid EntityDomainRoleId = new global::System.Guid(0x985022e9, 0x487f, 0x4cc1, 0xae, 0xff, 0xbe, 0x79, 0x09, 0x9f, 0x2d, 0x94);
		/// <summary>
		/// Gets or sets the domain role instance of type <see cref="Norderio.Sculpture.Entity"/>.
		/// Related information: <see cref="Norderio.Sculpture.EntityHasCustomMethods.CustomMethod"/>.
		/// </summary>
		[DslDesign::DisplayNameResource("Norderio.Sculpture.EntityHasCustomMethods/Entity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("Norderio.Sculpture.EntityHasCustomMethods/Entity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Source, PropertyDisplayNameKey = "Norderio.Sculpture.EntityHasCustomMethods/Entity.PropertyDisplayName", PropertyName = "CustomMethods", Multiplicity = DslModeling::Multiplicity.ZeroMany)]
		[DslModeling::DomainObjectId("985022e9-487f-4cc1-aeff-be79099f2d94")]

		public virtual global::Norderio.Sculpture.Entity Entity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The cast throws InvalidCastException if the player in the Entity role is not an
				// Entity, so role order in the constructors must match these role ids.
				return (global::Norderio.Sculpture.Entity)DslModeling::DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.EntityHasCustomMethods.EntityDomainRoleId);
			}
			// Changing the source player re-parents this existing link to another entity.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.EntityHasCustomMethods.EntityDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets the Entity instance in the relationship EntityHasCustomMethods that targets the parameter instance with the Entity domain role. 
		/// Related information: <see cref="Norderio.Sculpture.EntityHasCustomMethods.SetEntity(Norderio.Sculpture.CustomMethod, Norderio.Sculpture.Entity)"/>, <see cref="Norderio.Sculpture.EntityHasCustomMethods.CustomMethod"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.Entity GetEntity(global::Norderio.Sculpture.CustomMethod element)
		{
			// The id passed is the CustomMethod role the argument plays; GetLinkedElement resolves
			// the opposite end from it. "as" yields null when the method has no entity link.
			return DslModeling::DomainRoleInfo.GetLinkedElement(element, global::Norderio.Sculpture.EntityHasCustomMethods.CustomMethodDomainRoleId) as global::Norderio.Sculpture.Entity;
		}
		/// <summary>
		/// Sets the Entity instance in the relationship EntityHasCustomMethods that targets the parameter instance with the Entity domain role. 
		/// Related information: <see cref="Norderio.Sculpture.EntityHasCustomMethods.GetEntity(Norderio.Sculpture.CustomMethod)"/>, <see cref="Norderio.Sculpture.EntityHasCustomMethods.CustomMethod"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetEntity(global::Norderio.Sculpture.CustomMethod element, global::Norderio.Sculpture.Entity newEntity)
		{
			// Keyed on the method's role: the CustomMethod end has Multiplicity One, so a method
			// has at most one entity link and this sets its far end.
			DslModeling::DomainRoleInfo.SetLinkedElement(element, global::Norderio.Sculpture.EntityHasCustomMethods.CustomMethodDomainRoleId, newEntity);
		}
		#endregion
		#region CustomMethod domain role
		/// <summary>
		/// Domain Role Id for EntityHasCustomMethods.CustomMethod.
		/// </summary>
		public static readonly global::System.Guid CustomMethodDomainRoleId = new global::System.Guid(0xc2a652c7, 0x374b, 0x4dcd, 0xa1, 0x29, 0x57, 0x18, 0x18, 0x79, 0xfc, 0xe5);
		/// <summary>
		/// Gets or sets the domain role instance of type <see cref="Norderio.Sculpture.CustomMethod"/>.
		/// Related information: <see cref="Norderio.Sculpture.EntityHasCustomMethods.Entity"/>.
		/// </summary>
		[DslDesign::DisplayNameResource("Norderio.Sculpture.EntityHasCustomMethods/CustomMethod.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DslDesign::DescriptionResource("Norderio.Sculpture.EntityHasCustomMethods/CustomMethod.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DslModeling::DomainRole(DslModeling::DomainRoleOrder.Target, PropertyName = "Entity", PropertyDisplayNameKey = "Norderio.Sculpture.EntityHasCustomMethods/CustomMethod.PropertyDisplayName", PropagatesDelete = true, Multiplicity = DslModeling::Multiplicity.One)]
		[DslModeling::DomainObjectId("c2a652c7-374b-4dcd-a129-57181879fce5")]

		public virtual global::Norderio.Sculpture.CustomMethod CustomMethod
		{
			// The CustomMethod role has PropagatesDelete set, so deleting this link also deletes
			// the custom method.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The player in the CustomMethod role must be a CustomMethod or the cast throws.
				return (global::Norderio.Sculpture.CustomMethod)DslModeling::DomainRoleInfo.GetRolePlayer(this, global::Norderio.Sculpture.EntityHasCustomMethods.CustomMethodDomainRoleId);
			}
			// Replacing the target moves the link to another method; the old method loses its only
			// embedding link.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				DslModeling::DomainRoleInfo.SetRolePlayer(this, global::Norderio.Sculpture.EntityHasCustomMethods.CustomMethodDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets instances of <see cref="Norderio.Sculpture.EntityHasCustomMethods"/> that target the parameter instance with the <see cref="Norderio.Sculpture.EntityHasCustomMethods.CustomMethod"/> domain role.
		/// Related information: <see cref="Norderio.Sculpture.EntityHasCustomMethods.GetLinkToEntity(Norderio.Sculpture.CustomMethod)"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.CustomMethod> GetCustomMethods(global::Norderio.Sculpture.Entity element)
		{
			// Built over the entity's source role; a new wrapper is created on every call.
			return new DslModeling::LinkedElementCollection<global::Norderio.Sculpture.CustomMethod>(element, global::Norderio.Sculpture.EntityHasCustomMethods.EntityDomainRoleId);
		}
		/// <summary>
		/// Gets a List of <see cref="Norderio.Sculpture.EntityHasCustomMethods"/> instances that target the parameter instance with the CustomMethod domain role. 
		/// Related information: <see cref="Norderio.Sculpture.EntityHasCustomMethods.GetEntity(Norderio.Sculpture.CustomMethod)"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.EntityHasCustomMethods> GetLinksToCustomMethods(global::Norderio.Sculpture.Entity entityInstance)
		{
			// Returns the link objects, empty rather than null when the entity has no custom
			// methods.
			return DslModeling::DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityHasCustomMethods>(entityInstance, global::Norderio.Sculpture.EntityHasCustomMethods.EntityDomainRoleId);
		}
		/// <summary>
		/// Gets a <see cref="Norderio.Sculpture.EntityHasCustomMethods"/> instance that targets the parameter instance with the CustomMethod domain role. 
		/// Related information: <see cref="Norderio.Sculpture.EntityHasCustomMethods.GetLinksToCustomMethods(Norderio.Sculpture.Entity)"/>.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.EntityHasCustomMethods GetLinkToEntity(global::Norderio.Sculpture.CustomMethod customMethodInstance)
		{
			// Looked up from the method's side, where the One multiplicity allows at most one
			// link.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityHasCustomMethods> links = DslModeling::DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityHasCustomMethods>(customMethodInstance, global::Norderio.Sculpture.EntityHasCustomMethods.CustomMethodDomainRoleId);
			// Checked only in DEBUG builds; release builds return the first link without reporting
			// extras.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of CustomMethod not obeyed.");
			// Null when the method is not yet embedded in an entity.
			return links.Count == 0 ? null : links[0];
		}
		/// <summary>
		/// Gets a List of <see cref="Norderio.Sculpture.EntityHasCustomMethods"/> instances between the specified role players.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::Norderio.Sculpture.EntityHasCustomMethods> GetLinks(global::Norderio.Sculpture.Entity source, global::Norderio.Sculpture.CustomMethod target)
		{
			// Fresh list per call, so the returned view is not shared between callers.
			global::System.Collections.Generic.List<global::Norderio.Sculpture.EntityHasCustomMethods> filteredLinks = new global::System.Collections.Generic.List<global::Norderio.Sculpture.EntityHasCustomMethods>();
			// Linear in the number of custom methods on the source entity.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityHasCustomMethods> allLinks = DslModeling::DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityHasCustomMethods>(source, global::Norderio.Sculpture.EntityHasCustomMethods.EntityDomainRoleId);
			foreach(global::Norderio.Sculpture.EntityHasCustomMethods link in allLinks)
			{
				// A null target throws NullReferenceException once any link is examined; a link
				// with no CustomMethod does not match.
				if (target.Equals(link.CustomMethod))
				{
					filteredLinks.Add(link);
				}
			}
			// Holds zero or one entry while the One multiplicity on CustomMethod is kept.
			return filteredLinks.AsReadOnly();
		}
		/// <summary>
		/// Gets the <see cref="Norderio.Sculpture.EntityHasCustomMethods"/> instance that targets the parameter instance with the CustomMethod domain role. 
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.EntityHasCustomMethods GetLink(global::Norderio.Sculpture.Entity source, global::Norderio.Sculpture.CustomMethod target)
		{
			// Stops at the first matching link instead of collecting all.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.EntityHasCustomMethods> allLinks = DslModeling::DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.EntityHasCustomMethods>(source, global::Norderio.Sculpture.EntityHasCustomMethods.EntityDomainRoleId);
			foreach(global::Norderio.Sculpture.EntityHasCustomMethods link in allLinks)
			{
				// Same non-null precondition on target as in GetLinks.
				if (target.Equals(link.CustomMethod))
				{
					return link;
				}
			}
			// Null when the method is not embedded in this entity.
			return null;
		}
		#endregion
	}
	#endregion

	#endregion

	#endregion
}
