// Stand-in for Visual Studio's DSL Tools runtime: model elements, links, roles and domain property handlers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.VisualStudio.Modeling
{
	#region Assignments

	/// <summary>A domain property id and the value it gets when an element is created.</summary>
	public sealed class PropertyAssignment
	{
		public PropertyAssignment(Guid propertyId, object value)
		{
			this.PropertyId = propertyId;
			this.Value = value;
		}

		public Guid PropertyId { get; private set; }

		public object Value { get; private set; }
	}

	/// <summary>A domain role id and the element that plays it in a new link; a placeholder has no player yet.</summary>
	public sealed class RoleAssignment
	{
		public RoleAssignment(Guid domainRoleId, ModelElement rolePlayer)
		{
			this.DomainRoleId = domainRoleId;
			this.RolePlayer = rolePlayer;
		}

		public Guid DomainRoleId { get; private set; }

		public ModelElement RolePlayer { get; private set; }

		/// <summary>An assignment whose player is set later, e.g. once a moniker is resolved.</summary>
		public static RoleAssignment CreatePlaceholderRoleAssignment(Guid domainRoleId)
		{
			return new RoleAssignment(domainRoleId, null);
		}
	}

	#endregion

	#region ModelElement

	/// <summary>An element kept in a store: id, domain class, links, deletion.</summary>
	[DomainObjectId("f6e6b9c4-5a3e-4d0b-9c1e-1d3b0e6f0a01")]
	public abstract class ModelElement
	{
		public static readonly Guid DomainClassId = new Guid("f6e6b9c4-5a3e-4d0b-9c1e-1d3b0e6f0a01");

		internal bool isDeleted;
		internal bool isDeleting;
		internal bool initializing;
		internal List<ElementLink> links = new List<ElementLink>();

		protected ModelElement(Partition partition, params PropertyAssignment[] propertyAssignments)
		{
			if (partition == null) throw new ArgumentNullException("partition");
			this.Partition = partition;
			this.Store = partition.Store;
			this.Id = Guid.NewGuid();
			if (propertyAssignments != null)
			{
				foreach (PropertyAssignment assignment in propertyAssignments)
				{
					if (assignment != null && assignment.PropertyId == ElementFactory.IdPropertyAssignment)
						this.Id = (Guid)assignment.Value;
				}
			}
			this.Store.AddElement(this);
			this.initializing = true;
			try
			{
				if (propertyAssignments != null)
				{
					foreach (PropertyAssignment assignment in propertyAssignments)
					{
						if (assignment == null || assignment.PropertyId == ElementFactory.IdPropertyAssignment)
							continue;
						DomainPropertyInfo property = this.Store.DomainDataDirectory.FindDomainProperty(assignment.PropertyId);
						if (property == null)
							throw new ArgumentException("Unknown domain property " + assignment.PropertyId, "propertyAssignments");
						property.SetValue(this, assignment.Value);
					}
				}
			}
			finally
			{
				this.initializing = false;
			}
			if (!(this is ElementLink))
				this.Store.TransactionManager.Record(ModelChange.Added(this));
		}

		public Guid Id { get; private set; }

		public Store Store { get; private set; }

		public Partition Partition { get; set; }

		public bool IsDeleted
		{
			get { return this.isDeleted; }
		}

		public bool IsDeleting
		{
			get { return this.isDeleting; }
		}

		public DomainClassInfo GetDomainClass()
		{
			return this.Store.DomainDataDirectory.FindDomainClass(GetType());
		}

		/// <summary>
		/// Deletes the element with its links; a link's deletion deletes the players of its roles that
		/// propagate delete, except through the given roles.
		/// </summary>
		public void Delete(params Guid[] domainRoleIdsToNotPropagate)
		{
			if (this.isDeleted || this.isDeleting)
				return;
			this.Store.TransactionManager.CheckActive();
			DeleteCore(new List<Guid>(domainRoleIdsToNotPropagate ?? new Guid[0]));
		}

		internal virtual void DeleteCore(List<Guid> rolesNotToPropagate)
		{
			this.isDeleting = true;
			try
			{
				DeleteLinks(rolesNotToPropagate);
				this.Store.RemoveElement(this);
				this.isDeleted = true;
				this.Store.TransactionManager.Record(ModelChange.Deleted(this));
			}
			finally
			{
				this.isDeleting = false;
			}
		}

		/// <summary>Deletes the links the element plays a role in.</summary>
		internal void DeleteLinks(List<Guid> rolesNotToPropagate)
		{
			foreach (ElementLink link in new List<ElementLink>(this.links))
			{
				if (!link.isDeleted && !link.isDeleting)
					link.DeleteCore(rolesNotToPropagate);
			}
		}

		/// <summary>Puts a deleted element back, when its deletion is rolled back.</summary>
		internal void Restore()
		{
			this.isDeleted = false;
			this.Store.AddElement(this);
		}

		#region Merge

		/// <summary>Whether an element of the prototype's root class may be merged into this one.</summary>
		protected virtual bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			return false;
		}

		/// <summary>Links a merged element to this one.</summary>
		protected virtual void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
		}

		/// <summary>Removes the links made by MergeRelate.</summary>
		protected virtual void MergeDisconnect(ModelElement sourceElement)
		{
		}

		/// <summary>Whether this element accepts every root of the prototype (what a drop asks first).</summary>
		internal bool CanMerge(ElementGroupPrototype elementGroupPrototype)
		{
			foreach (ProtoElementBase rootElement in elementGroupPrototype.RootProtoElements)
			{
				if (!CanMerge(rootElement, elementGroupPrototype))
					return false;
			}
			return elementGroupPrototype.RootProtoElements.Count > 0;
		}

		/// <summary>
		/// Creates the prototype's root elements (the prototype keeps no links between its elements), relates each
		/// to this element through MergeRelate and gives one with an element name property and no name yet a unique
		/// name (class name and first free number), inside the caller's transaction.
		/// </summary>
		internal IList<ModelElement> Merge(ElementGroupPrototype elementGroupPrototype)
		{
			ElementGroup elementGroup = new ElementGroup(this.Partition);
			List<ModelElement> elements = new List<ModelElement>();
			foreach (ProtoElementBase rootElement in elementGroupPrototype.RootProtoElements)
			{
				ModelElement element = this.Store.ElementFactory.CreateElement(rootElement.DomainClassId);
				elementGroup.AddGraph(element, true);
				elements.Add(element);
			}
			foreach (ModelElement element in elements)
			{
				MergeRelate(element, elementGroup);
				if (DomainClassInfo.HasNameProperty(element) && string.IsNullOrEmpty(element.GetDomainClass().NameDomainProperty.GetValue(element) as string))
					DomainClassInfo.SetUniqueName(element);
			}
			return elements;
		}

		#endregion

		public override string ToString()
		{
			return GetType().Name + " " + this.Id;
		}
	}

	#endregion

	#region ElementLink

	/// <summary>An instance of a domain relationship: a model element that links two role players.</summary>
	[DomainObjectId("f6e6b9c4-5a3e-4d0b-9c1e-1d3b0e6f0a02")]
	public abstract class ElementLink : ModelElement
	{
		public static readonly new Guid DomainClassId = new Guid("f6e6b9c4-5a3e-4d0b-9c1e-1d3b0e6f0a02");

		internal Guid[] roleIds = new Guid[2];
		internal ModelElement[] players = new ModelElement[2];

		protected ElementLink(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		protected ElementLink(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			if (roleAssignments == null || roleAssignments.Length != 2)
				throw new ArgumentException("A link needs two role assignments.", "roleAssignments");
			DomainRelationshipInfo relationship = GetDomainRelationship();
			if (relationship != null && relationship.DomainRoles[0] != null)
			{
				this.roleIds[0] = relationship.DomainRoles[0].Id;
				this.roleIds[1] = relationship.DomainRoles[1].Id;
			}
			else
			{
				this.roleIds[0] = roleAssignments[0].DomainRoleId;
				this.roleIds[1] = roleAssignments[1].DomainRoleId;
			}
			foreach (RoleAssignment assignment in roleAssignments)
				this.players[IndexOfRole(assignment.DomainRoleId)] = assignment.RolePlayer;
			for (int i = 0; i < 2; i++)
				Attach(this.players[i], -1);
			this.Store.TransactionManager.Record(ModelChange.Added(this));
		}

		/// <summary>Source role player, then target role player.</summary>
		public ReadOnlyCollection<ModelElement> LinkedElements
		{
			get { return new ReadOnlyCollection<ModelElement>(this.players); }
		}

		internal DomainRelationshipInfo GetDomainRelationship()
		{
			return GetDomainClass() as DomainRelationshipInfo;
		}

		internal int IndexOfRole(Guid domainRoleId)
		{
			if (this.roleIds[0] == domainRoleId) return 0;
			if (this.roleIds[1] == domainRoleId) return 1;
			throw new ArgumentException("Role " + domainRoleId + " does not belong to " + GetType().Name + ".", "domainRoleId");
		}

		internal ModelElement GetRolePlayer(Guid domainRoleId)
		{
			return this.players[IndexOfRole(domainRoleId)];
		}

		internal Guid OppositeRoleId(Guid domainRoleId)
		{
			return this.roleIds[1 - IndexOfRole(domainRoleId)];
		}

		/// <summary>Adds this link to the player's links (at the index, or at the end when it is -1).</summary>
		internal void Attach(ModelElement player, int index)
		{
			if (player == null || player.links.Contains(this))
				return;
			if (index < 0 || index > player.links.Count)
				player.links.Add(this);
			else
				player.links.Insert(index, this);
		}

		/// <summary>Removes this link from the player's links unless it still plays the other role; returns the old index.</summary>
		internal int Detach(ModelElement player)
		{
			if (player == null || (this.players[0] == player && this.players[1] == player))
				return -1;
			int index = player.links.IndexOf(this);
			if (index >= 0)
				player.links.RemoveAt(index);
			return index;
		}

		internal override void DeleteCore(List<Guid> rolesNotToPropagate)
		{
			this.isDeleting = true;
			try
			{
				DeleteLinks(rolesNotToPropagate);
				ModelElement[] oldPlayers = (ModelElement[])this.players.Clone();
				int[] indexes = new int[2];
				for (int i = 0; i < 2; i++)
				{
					indexes[i] = oldPlayers[i] == null ? -1 : oldPlayers[i].links.IndexOf(this);
					if (indexes[i] >= 0)
						oldPlayers[i].links.RemoveAt(indexes[i]);
				}
				this.Store.RemoveElement(this);
				this.isDeleted = true;
				this.Store.TransactionManager.Record(ModelChange.Deleted(this, indexes));
				DomainRelationshipInfo relationship = GetDomainRelationship();
				for (int i = 0; i < 2 && relationship != null; i++)
				{
					DomainRoleInfo role = relationship.DomainRoles[i];
					ModelElement player = oldPlayers[i];
					if (role != null && role.PropagatesDelete && player != null && !player.IsDeleted && !player.IsDeleting && !rolesNotToPropagate.Contains(role.Id))
						player.DeleteCore(rolesNotToPropagate);
				}
			}
			finally
			{
				this.isDeleting = false;
			}
		}
	}

	#endregion

	#region DomainRoleInfo

	/// <summary>A role of a domain relationship, and the static accessors the generated code uses for links.</summary>
	public class DomainRoleInfo : DomainObjectInfo
	{
		private DomainDataDirectory directory;
		private Type rolePlayerType;
		private DomainRoleAttribute attribute;

		internal DomainRoleInfo(DomainDataDirectory directory, DomainRelationshipInfo relationship, Guid id, string name, Type rolePlayerType, DomainRoleAttribute attribute)
			: base(id, name)
		{
			this.directory = directory;
			this.DomainRelationship = relationship;
			this.rolePlayerType = rolePlayerType;
			this.attribute = attribute;
		}

		public DomainRelationshipInfo DomainRelationship { get; private set; }

		public bool IsSource
		{
			get { return this.attribute.Order == DomainRoleOrder.Source; }
		}

		/// <summary>Whether this is the parent (source) role of an embedding relationship.</summary>
		public bool IsEmbedding
		{
			get { return IsSource && this.DomainRelationship.IsEmbedding; }
		}

		public DomainRoleInfo OppositeDomainRole
		{
			get { return this.DomainRelationship.DomainRoles[IsSource ? 1 : 0]; }
		}

		public DomainClassInfo RolePlayer
		{
			get { return this.directory.FindDomainClass(this.rolePlayerType); }
		}

		public Multiplicity Multiplicity
		{
			get { return this.attribute.Multiplicity; }
		}

		public bool PropagatesDelete
		{
			get { return this.attribute.PropagatesDelete; }
		}

		public bool PropagatesCopy
		{
			get { return this.attribute.PropagatesCopy; }
		}

		/// <summary>Name of the property on the role player that lists the opposite players.</summary>
		public string PropertyName
		{
			get { return this.attribute.PropertyName; }
		}

		#region Static accessors

		/// <summary>The links in which the element plays the role, in their order.</summary>
		internal static List<ElementLink> LinksOf(ModelElement element, Guid domainRoleId)
		{
			if (element == null) throw new ArgumentNullException("element");
			List<ElementLink> result = new List<ElementLink>();
			foreach (ElementLink link in element.links)
			{
				if ((link.roleIds[0] == domainRoleId && link.players[0] == element) || (link.roleIds[1] == domainRoleId && link.players[1] == element))
					result.Add(link);
			}
			return result;
		}

		/// <summary>The element at the other end of the first link in which the element plays the role, or null.</summary>
		public static ModelElement GetLinkedElement(ModelElement element, Guid sourceDomainRoleId)
		{
			List<ElementLink> links = LinksOf(element, sourceDomainRoleId);
			return links.Count == 0 ? null : links[0].GetRolePlayer(links[0].OppositeRoleId(sourceDomainRoleId));
		}

		public static LinkedElementCollection<ModelElement> GetLinkedElements(ModelElement element, Guid sourceDomainRoleId)
		{
			return new LinkedElementCollection<ModelElement>(element, sourceDomainRoleId);
		}

		public static ModelElement GetRolePlayer(ElementLink link, Guid domainRoleId)
		{
			if (link == null) throw new ArgumentNullException("link");
			return link.GetRolePlayer(domainRoleId);
		}

		public static ReadOnlyCollection<TLink> GetElementLinks<TLink>(ModelElement element, Guid domainRoleId) where TLink : ElementLink
		{
			List<TLink> result = new List<TLink>();
			foreach (ElementLink link in LinksOf(element, domainRoleId))
			{
				TLink typed = link as TLink;
				if (typed != null)
					result.Add(typed);
			}
			return result.AsReadOnly();
		}

		/// <summary>
		/// Links the element, playing the role, to the new element: rebinds an existing link, creates one
		/// when there is none, and deletes the links when the new element is null.
		/// </summary>
		public static void SetLinkedElement(ModelElement element, Guid sourceDomainRoleId, ModelElement newElement)
		{
			List<ElementLink> links = LinksOf(element, sourceDomainRoleId);
			if (newElement == null)
			{
				foreach (ElementLink link in links)
					link.Delete();
				return;
			}
			if (links.Count > 0)
			{
				SetRolePlayer(links[0], links[0].OppositeRoleId(sourceDomainRoleId), newElement);
				for (int i = 1; i < links.Count; i++)
					links[i].Delete();
				return;
			}
			DomainRoleInfo role = element.Store.DomainDataDirectory.FindDomainRole(sourceDomainRoleId);
			if (role == null) throw new ArgumentException("Unknown domain role " + sourceDomainRoleId, "sourceDomainRoleId");
			CreateLink(element, role, newElement);
		}

		internal static ElementLink CreateLink(ModelElement element, DomainRoleInfo role, ModelElement newElement)
		{
			DomainRelationshipInfo relationship = role.DomainRelationship;
			RoleAssignment[] assignments = new RoleAssignment[] { new RoleAssignment(role.Id, element), new RoleAssignment(role.OppositeDomainRole.Id, newElement) };
			return relationship.DomainModel.DomainModel.CreateElementLink(element.Partition, relationship.ImplementationClass, assignments, null);
		}

		/// <summary>Makes another element play the role in the link.</summary>
		public static void SetRolePlayer(ElementLink link, Guid domainRoleId, ModelElement rolePlayer)
		{
			if (link == null) throw new ArgumentNullException("link");
			int index = link.IndexOfRole(domainRoleId);
			ModelElement oldPlayer = link.players[index];
			if (oldPlayer == rolePlayer)
				return;
			link.Store.TransactionManager.CheckActive();
			int oldIndex = link.Detach(oldPlayer);
			link.players[index] = rolePlayer;
			link.Attach(rolePlayer, -1);
			link.Store.TransactionManager.Record(ModelChange.RolePlayerChanged(link, domainRoleId, oldPlayer, rolePlayer, oldIndex));
		}

		/// <summary>Leaves the role to be played by the element the moniker resolves to after loading.</summary>
		public static void SetRolePlayerMoniker(ElementLink link, Guid domainRoleId, Moniker moniker)
		{
			if (link == null) throw new ArgumentNullException("link");
			if (moniker == null) throw new ArgumentNullException("moniker");
			link.IndexOfRole(domainRoleId);
			moniker.Attach(link, domainRoleId);
		}

		#endregion
	}

	#endregion

	#region LinkedElementCollection

	/// <summary>
	/// Live view of the elements linked to a source element through one of its roles: adding creates a
	/// link, removing deletes it.
	/// </summary>
	public class LinkedElementCollection<T> : IList<T>, IList where T : ModelElement
	{
		private ModelElement sourceElement;
		private Guid sourceRoleId;

		public LinkedElementCollection(ModelElement sourceElement, Guid sourceDomainRoleId)
		{
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			this.sourceElement = sourceElement;
			this.sourceRoleId = sourceDomainRoleId;
		}

		private List<ElementLink> Links
		{
			get { return DomainRoleInfo.LinksOf(this.sourceElement, this.sourceRoleId); }
		}

		private List<T> Items
		{
			get
			{
				List<T> items = new List<T>();
				foreach (ElementLink link in this.Links)
				{
					T item = link.GetRolePlayer(link.OppositeRoleId(this.sourceRoleId)) as T;
					if (item != null)
						items.Add(item);
				}
				return items;
			}
		}

		public int Count
		{
			get { return this.Items.Count; }
		}

		/// <summary>The first item the predicate matches, or null.</summary>
		public T Find(Predicate<T> match)
		{
			return this.Items.Find(match);
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public T this[int index]
		{
			get { return this.Items[index]; }
			set
			{
				ElementLink link = this.Links[index];
				DomainRoleInfo.SetRolePlayer(link, link.OppositeRoleId(this.sourceRoleId), value);
			}
		}

		public void Add(T item)
		{
			if (item == null) throw new ArgumentNullException("item");
			DomainRoleInfo role = this.sourceElement.Store.DomainDataDirectory.FindDomainRole(this.sourceRoleId);
			if (role == null) throw new InvalidOperationException("Unknown domain role " + this.sourceRoleId);
			DomainRoleInfo.CreateLink(this.sourceElement, role, item);
		}

		/// <summary>Adds the item and moves its link to the position of the index-th item.</summary>
		public void Insert(int index, T item)
		{
			List<ElementLink> before = this.Links;
			if (index < 0 || index > before.Count) throw new ArgumentOutOfRangeException("index");
			Add(item);
			if (index == before.Count)
				return;
			List<ElementLink> after = this.Links;
			ElementLink link = after[after.Count - 1];
			IList<ElementLink> all = this.sourceElement.links;
			int oldPosition = all.IndexOf(link);
			all.RemoveAt(oldPosition);
			all.Insert(all.IndexOf(before[index]), link);
			this.sourceElement.Store.TransactionManager.Record(ModelChange.OrderChanged(link, this.sourceElement, this.sourceRoleId, oldPosition, before.Count, index));
		}

		public bool Remove(T item)
		{
			foreach (ElementLink link in this.Links)
			{
				if (link.GetRolePlayer(link.OppositeRoleId(this.sourceRoleId)) == item)
				{
					link.Delete();
					return true;
				}
			}
			return false;
		}

		public void RemoveAt(int index)
		{
			this.Links[index].Delete();
		}

		public void Clear()
		{
			foreach (ElementLink link in this.Links)
				link.Delete();
		}

		public bool Contains(T item)
		{
			return this.Items.Contains(item);
		}

		public int IndexOf(T item)
		{
			return this.Items.IndexOf(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			this.Items.CopyTo(array, arrayIndex);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return this.Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#region IList

		object IList.this[int index]
		{
			get { return this[index]; }
			set { this[index] = (T)value; }
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		int IList.Add(object value)
		{
			Add((T)value);
			return this.Count - 1;
		}

		bool IList.Contains(object value)
		{
			return Contains(value as T);
		}

		int IList.IndexOf(object value)
		{
			return IndexOf(value as T);
		}

		void IList.Insert(int index, object value)
		{
			Insert(index, (T)value);
		}

		void IList.Remove(object value)
		{
			Remove(value as T);
		}

		void ICollection.CopyTo(Array array, int index)
		{
			((ICollection)this.Items).CopyTo(array, index);
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}

		object ICollection.SyncRoot
		{
			get { return this; }
		}

		#endregion
	}

	#endregion

	#region Domain property value handlers

	/// <summary>Reads and writes one domain property of an element.</summary>
	public abstract class DomainPropertyValueHandler
	{
		public abstract Guid DomainPropertyId { get; }

		public abstract object GetValueAsObject(ModelElement element);

		public abstract void SetValueAsObject(ModelElement element, object value);
	}

	/// <summary>
	/// Typed value handler. SetValue calls ValueChanging before and ValueChanged after it writes the
	/// field: the change is recorded in the transaction (for rollback, rules and events) and the On*
	/// overrides run, except while the element is being created or a transaction rolls back.
	/// </summary>
	public abstract class DomainPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler where TElement : ModelElement
	{
		protected DomainPropertyValueHandler()
		{
		}

		public abstract TValue GetValue(TElement element);

		public abstract void SetValue(TElement element, TValue newValue);

		public override object GetValueAsObject(ModelElement element)
		{
			return GetValue((TElement)element);
		}

		public override void SetValueAsObject(ModelElement element, object value)
		{
			SetValue((TElement)element, (TValue)value);
		}

		protected virtual void OnValueChanging(TElement element, TValue oldValue, TValue newValue)
		{
		}

		protected virtual void OnValueChanged(TElement element, TValue oldValue, TValue newValue)
		{
		}

		protected void ValueChanging(TElement element, TValue oldValue, TValue newValue)
		{
			if (element == null) throw new ArgumentNullException("element");
			if (element.initializing || element.Store.InUndoRedoOrRollback)
				return;
			element.Store.TransactionManager.CheckActive();
			OnValueChanging(element, oldValue, newValue);
		}

		protected void ValueChanged(TElement element, TValue oldValue, TValue newValue)
		{
			if (element == null) throw new ArgumentNullException("element");
			if (element.initializing || element.Store.InUndoRedoOrRollback)
				return;
			element.Store.TransactionManager.Record(ModelChange.PropertyChanged(element, this, oldValue, newValue));
			OnValueChanged(element, oldValue, newValue);
		}
	}

	#endregion
}
