// Stand-in for Visual Studio's DSL Tools runtime: the design surface domain model, its relationships and closures.
using System;
using System.Collections.ObjectModel;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>The domain model of diagrams: shape classes, the subject and nesting relationships, shape initialization.</summary>
	[DomainObjectId("deface50-be87-457e-853c-45b96bf50108")]
	public class CoreDesignSurfaceDomainModel : DomainModel
	{
		public static readonly Guid DomainModelId = new Guid("deface50-be87-457e-853c-45b96bf50108");

		public CoreDesignSurfaceDomainModel(Store store)
			: base(store, DomainModelId)
		{
		}

		protected override Type[] GetGeneratedDomainModelTypes()
		{
			// Only a few shape classes, the two relationships and one rule are registered here,
			// whereas the library's design surface model also registers other shape classes such
			// as ImageShape, SwimlaneShape and ElementListCompartment.
			return new Type[]
			{
				typeof(PresentationElement), typeof(ShapeElement), typeof(NodeShape), typeof(CompartmentShape), typeof(Diagram),
				typeof(LinkShape), typeof(BinaryLinkShapeBase), typeof(BinaryLinkShape),
				typeof(PresentationViewsSubject), typeof(ParentShapeContainsNestedChildShapes), typeof(ShapeInitializeRule)
			};
		}

		protected override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			return new DomainRolePlayerInfo[]
			{
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Subject", PresentationViewsSubject.SubjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Presentation", PresentationViewsSubject.PresentationDomainRoleId),
				new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "ParentShape", ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId),
				new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "NestedChildShape", ParentShapeContainsNestedChildShapes.NestedChildShapeDomainRoleId)
			};
		}
	}

	/// <summary>Links a model element to the shapes that present it; deleting the element deletes them.</summary>
	[DomainObjectId("85816f7f-243c-480f-b132-de46f66c1596")]
	[DomainRelationship]
	public sealed class PresentationViewsSubject : ElementLink
	{
		public static readonly new Guid DomainClassId = new Guid("85816f7f-243c-480f-b132-de46f66c1596");
		public static readonly Guid SubjectDomainRoleId = new Guid("c3c06d07-41bb-4950-bf96-ea0b536a3f17");
		public static readonly Guid PresentationDomainRoleId = new Guid("a96f8119-b61a-4b52-92d0-105ad416805e");

		public PresentationViewsSubject(ModelElement subject, PresentationElement presentation)
			: base(presentation.Partition, new RoleAssignment(SubjectDomainRoleId, subject), new RoleAssignment(PresentationDomainRoleId, presentation))
		{
		}

		public PresentationViewsSubject(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		[DomainRole(DomainRoleOrder.Source, PropertyName = "Presentation", Multiplicity = Multiplicity.ZeroMany)]
		public ModelElement Subject
		{
			get { return DomainRoleInfo.GetRolePlayer(this, SubjectDomainRoleId); }
		}

		[DomainRole(DomainRoleOrder.Target, PropertyName = "Subject", PropagatesDelete = true, Multiplicity = Multiplicity.ZeroOne)]
		public PresentationElement Presentation
		{
			get { return (PresentationElement)DomainRoleInfo.GetRolePlayer(this, PresentationDomainRoleId); }
		}

		public static LinkedElementCollection<PresentationElement> GetPresentation(ModelElement element)
		{
			return new LinkedElementCollection<PresentationElement>(element, SubjectDomainRoleId);
		}

		public static ReadOnlyCollection<PresentationViewsSubject> GetLinksToPresentation(ModelElement element)
		{
			return DomainRoleInfo.GetElementLinks<PresentationViewsSubject>(element, SubjectDomainRoleId);
		}
	}

	/// <summary>Embeds shapes in their parent shape (a diagram holds its top-level shapes).</summary>
	[DomainObjectId("12570243-96ef-4031-ab23-74ade0624416")]
	[DomainRelationship(IsEmbedding = true)]
	public sealed class ParentShapeContainsNestedChildShapes : ElementLink
	{
		public static readonly new Guid DomainClassId = new Guid("12570243-96ef-4031-ab23-74ade0624416");
		public static readonly Guid ParentShapeDomainRoleId = new Guid("79f0651b-f7c2-43c5-901a-3aa158999644");
		public static readonly Guid NestedChildShapeDomainRoleId = new Guid("83280e2b-2377-48db-b512-7de5d95fc1a9");

		public ParentShapeContainsNestedChildShapes(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		[DomainRole(DomainRoleOrder.Source, PropertyName = "NestedChildShapes", Multiplicity = Multiplicity.ZeroMany)]
		public ShapeElement ParentShape
		{
			get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, ParentShapeDomainRoleId); }
		}

		[DomainRole(DomainRoleOrder.Target, PropertyName = "ParentShape", PropagatesDelete = true, Multiplicity = Multiplicity.ZeroOne)]
		public ShapeElement NestedChildShape
		{
			get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, NestedChildShapeDomainRoleId); }
		}
	}

	/// <summary>Initializes each shape once its creation commits: instance resources, fields and decorators.</summary>
	[RuleOn(typeof(ShapeElement), FireTime = TimeToFire.LocalCommit)]
	internal sealed class ShapeInitializeRule : AddRule
	{
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			ShapeElement shape = (ShapeElement)e.ModelElement;
			if (!shape.IsDeleted && !shape.initialized)
			{
				shape.initialized = true;
				shape.OnInitialize();
			}
		}
	}

	/// <summary>Copies a shape with its nested shapes.</summary>
	public class CoreDesignSurfaceCopyClosure : IElementVisitorFilter
	{
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return sourceRoleInfo.Id == ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return targetDomainRole.Id == ParentShapeContainsNestedChildShapes.NestedChildShapeDomainRoleId ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>Deleting an element deletes its shapes, and deleting a shape its nested shapes.</summary>
	public class CoreDesignSurfaceDeleteClosure : IElementVisitorFilter
	{
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.Yes;
		}

		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return targetDomainRole.PropagatesDelete ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}
}
