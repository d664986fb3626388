// Stand-in for Visual Studio's DSL Tools runtime: closures over the links of elements and element group prototypes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.VisualStudio.Modeling
{
	public enum ClosureType
	{
		CopyClosure,
		DeleteClosure
	}

	public enum VisitorFilterResult
	{
		DoNotCare,
		Yes,
		No
	}

	/// <summary>Decides which links and role players a walk over the model follows.</summary>
	public interface IElementVisitorFilter
	{
		VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship);

		VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer);
	}

	/// <summary>Follows a link or player when any of its filters says yes.</summary>
	public class ChainingElementVisitorFilter : IElementVisitorFilter
	{
		private List<IElementVisitorFilter> filters = new List<IElementVisitorFilter>();

		public void AddFilter(IElementVisitorFilter filter)
		{
			if (filter == null) throw new ArgumentNullException("filter");
			this.filters.Add(filter);
		}

		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			foreach (IElementVisitorFilter filter in this.filters)
			{
				if (filter.ShouldVisitRelationship(walker, sourceElement, sourceRoleInfo, domainRelationshipInfo, targetRelationship) == VisitorFilterResult.Yes)
					return VisitorFilterResult.Yes;
			}
			return VisitorFilterResult.No;
		}

		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			foreach (IElementVisitorFilter filter in this.filters)
			{
				if (filter.ShouldVisitRolePlayer(walker, sourceElement, elementLink, targetDomainRole, targetRolePlayer) == VisitorFilterResult.Yes)
					return VisitorFilterResult.Yes;
			}
			return VisitorFilterResult.No;
		}
	}

	/// <summary>Walks from root elements along the links and players a filter lets it follow.</summary>
	public class ElementWalker
	{
		private IElementVisitorFilter filter;
		private List<ModelElement> visited = new List<ModelElement>();

		internal ElementWalker(IElementVisitorFilter filter)
		{
			this.filter = filter;
		}

		/// <summary>The elements and links reached from the root, the root first.</summary>
		internal ReadOnlyCollection<ModelElement> Traverse(ModelElement root)
		{
			Visit(root);
			return this.visited.AsReadOnly();
		}

		private void Visit(ModelElement element)
		{
			if (element == null || this.visited.Contains(element))
				return;
			this.visited.Add(element);
			if (this.filter == null)
				return;
			foreach (ElementLink link in new List<ElementLink>(element.links))
			{
				DomainRelationshipInfo relationship = link.GetDomainRelationship();
				if (relationship == null || relationship.DomainRoles[0] == null)
					continue;
				for (int i = 0; i < 2; i++)
				{
					if (link.players[i] != element)
						continue;
					DomainRoleInfo sourceRole = relationship.DomainRoles[i];
					DomainRoleInfo targetRole = relationship.DomainRoles[1 - i];
					ModelElement target = link.players[1 - i];
					if (this.filter.ShouldVisitRelationship(this, element, sourceRole, relationship, link) == VisitorFilterResult.Yes
						&& this.filter.ShouldVisitRolePlayer(this, element, link, targetRole, target) == VisitorFilterResult.Yes)
					{
						Visit(target);
						if (!this.visited.Contains(link))
							this.visited.Add(link);
					}
				}
			}
		}
	}

	/// <summary>Elements gathered to be copied or dragged, e.g. the prototype of a toolbox item.</summary>
	public class ElementGroup
	{
		private List<ModelElement> elements = new List<ModelElement>();
		private List<ModelElement> rootElements = new List<ModelElement>();

		public ElementGroup(Partition partition)
		{
			if (partition == null) throw new ArgumentNullException("partition");
		}

		/// <summary>Adds the element and what its domain model's copy closure reaches from it.</summary>
		public void AddGraph(ModelElement rootElement, bool isRoot)
		{
			if (rootElement == null) throw new ArgumentNullException("rootElement");
			DomainModel domainModel = rootElement.GetDomainClass().DomainModel.DomainModel;
			IElementVisitorFilter filter = domainModel.GetClosureFilter(ClosureType.CopyClosure, new ModelElement[] { rootElement });
			foreach (ModelElement element in new ElementWalker(filter).Traverse(rootElement))
			{
				if (!this.elements.Contains(element))
					this.elements.Add(element);
			}
			if (isRoot && !this.rootElements.Contains(rootElement))
				this.rootElements.Add(rootElement);
		}

		public ElementGroupPrototype CreatePrototype()
		{
			return new ElementGroupPrototype(this.elements, this.rootElements);
		}
	}

	/// <summary>A store-independent copy of an element group: the classes of its elements, the roots marked.</summary>
	[Serializable]
	public class ElementGroupPrototype
	{
		private List<ProtoElementBase> protoElements = new List<ProtoElementBase>();
		private List<ProtoElementBase> rootProtoElements = new List<ProtoElementBase>();

		/// <summary>
		/// This stub keeps only each element's domain class, and marks the roots. The DSL runtime's
		/// prototype also records the links between the elements and their property values.
		/// </summary>
		internal ElementGroupPrototype(IEnumerable<ModelElement> elements, ICollection<ModelElement> roots)
		{
			foreach (ModelElement element in elements)
			{
				ProtoElementBase proto = new ProtoElement(element.GetDomainClass().Id);
				this.protoElements.Add(proto);
				if (roots.Contains(element))
					this.rootProtoElements.Add(proto);
			}
		}

		public ReadOnlyCollection<ProtoElementBase> RootProtoElements
		{
			get { return this.rootProtoElements.AsReadOnly(); }
		}
	}

	[Serializable]
	public abstract class ProtoElementBase
	{
		internal ProtoElementBase(Guid domainClassId)
		{
			this.DomainClassId = domainClassId;
		}

		public Guid DomainClassId { get; private set; }
	}

	[Serializable]
	internal sealed class ProtoElement : ProtoElementBase
	{
		internal ProtoElement(Guid domainClassId)
			: base(domainClassId)
		{
		}
	}
}
