// Stand-in for Visual Studio's DSL Tools runtime: transactions, the changes they record, commit and rollback.
using System;
using System.Collections.Generic;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>Opens the transactions that every change to a store runs in; they nest.</summary>
	public class TransactionManager
	{
		private Store store;
		internal Transaction current;

		internal TransactionManager(Store store)
		{
			this.store = store;
		}

		public Transaction BeginTransaction()
		{
			return BeginTransaction(string.Empty, false);
		}

		public Transaction BeginTransaction(string description)
		{
			return BeginTransaction(description, false);
		}

		/// <summary>Opens a transaction; a serializing one marks a load, which its nested transactions inherit.</summary>
		public Transaction BeginTransaction(string description, bool isSerializing)
		{
			if (this.store.Disposed) throw new ObjectDisposedException("Store");
			this.current = new Transaction(this.store, this.current, description, isSerializing);
			return this.current;
		}

		internal void CheckActive()
		{
			if (this.current == null)
				throw new InvalidOperationException("Changes to the store must be made inside a transaction.");
		}

		/// <summary>Adds a change to the current transaction and fires the inline rules on it.</summary>
		internal void Record(ModelChange change)
		{
			if (this.store.inRollback)
				return;
			CheckActive();
			this.current.changes.Add(change);
			this.store.RuleManager.FireInline(change);
		}

		/// <summary>Rolls back the transactions left open when the store is disposed.</summary>
		internal void Close()
		{
			while (this.current != null)
				this.current.Rollback();
		}
	}

	/// <summary>
	/// A unit of change. Commit fires the commit-time rules and, at the top level, raises the store
	/// events; Rollback, or Dispose without Commit, undoes the recorded changes in reverse order.
	/// </summary>
	public class Transaction : IDisposable
	{
		private Store store;
		private bool active = true;
		internal List<ModelChange> changes = new List<ModelChange>();

		internal Transaction(Store store, Transaction parent, string name, bool isSerializing)
		{
			this.store = store;
			this.Parent = parent;
			this.Name = name;
			this.IsSerializing = isSerializing || (parent != null && parent.IsSerializing);
		}

		public Store Store
		{
			get { return this.store; }
		}

		public string Name { get; private set; }

		public Transaction Parent { get; private set; }

		public bool IsSerializing { get; private set; }

		private void CheckCurrent()
		{
			if (!this.active)
				throw new InvalidOperationException("The transaction '" + this.Name + "' is no longer active.");
			if (this.store.TransactionManager.current != this)
				throw new InvalidOperationException("A nested transaction of '" + this.Name + "' is still open.");
		}

		public void Commit()
		{
			CheckCurrent();
			this.store.RuleManager.FireCommitRules(this, this.Parent == null);
			this.active = false;
			this.store.TransactionManager.current = this.Parent;
			if (this.Parent != null)
				this.Parent.changes.AddRange(this.changes);
			else
			{
				foreach (ModelChange change in this.changes)
					change.Raise(this.store);
			}
		}

		public void Rollback()
		{
			CheckCurrent();
			this.store.inRollback = true;
			try
			{
				for (int i = this.changes.Count - 1; i >= 0; i--)
					this.changes[i].Undo();
			}
			finally
			{
				this.store.inRollback = false;
				this.active = false;
				this.store.TransactionManager.current = this.Parent;
			}
		}

		public void Dispose()
		{
			if (this.active)
				Rollback();
		}

		/// <summary>The links this transaction has added so far and not deleted.</summary>
		internal IList<ElementLink> AddedLinks()
		{
			List<ElementLink> links = new List<ElementLink>();
			foreach (ModelChange change in this.changes)
			{
				ElementLink link = change.Element as ElementLink;
				if (change.Kind == ChangeKind.Added && link != null && !link.IsDeleted)
					links.Add(link);
			}
			return links;
		}
	}

	internal enum ChangeKind
	{
		Added,
		Deleted,
		PropertyChanged,
		RolePlayerChanged,
		OrderChanged
	}

	/// <summary>One recorded change: it can be undone, matched against rules and raised as a store event.</summary>
	internal sealed class ModelChange
	{
		internal ChangeKind Kind;
		internal ModelElement Element;
		internal DomainPropertyValueHandler Handler;
		internal object OldValue;
		internal object NewValue;
		internal Guid RoleId;
		internal ModelElement OldPlayer;
		internal ModelElement NewPlayer;
		internal int OldIndex;
		internal int NewIndex;
		internal int[] Indexes;
		internal bool LocalRulesFired;

		private ModelChange(ChangeKind kind, ModelElement element)
		{
			this.Kind = kind;
			this.Element = element;
		}

		internal static ModelChange Added(ModelElement element)
		{
			return new ModelChange(ChangeKind.Added, element);
		}

		internal static ModelChange Deleted(ModelElement element)
		{
			return new ModelChange(ChangeKind.Deleted, element);
		}

		internal static ModelChange Deleted(ElementLink link, int[] indexes)
		{
			ModelChange change = new ModelChange(ChangeKind.Deleted, link);
			change.Indexes = indexes;
			return change;
		}

		internal static ModelChange PropertyChanged(ModelElement element, DomainPropertyValueHandler handler, object oldValue, object newValue)
		{
			ModelChange change = new ModelChange(ChangeKind.PropertyChanged, element);
			change.Handler = handler;
			change.OldValue = oldValue;
			change.NewValue = newValue;
			return change;
		}

		internal static ModelChange RolePlayerChanged(ElementLink link, Guid roleId, ModelElement oldPlayer, ModelElement newPlayer, int oldIndex)
		{
			ModelChange change = new ModelChange(ChangeKind.RolePlayerChanged, link);
			change.RoleId = roleId;
			change.OldPlayer = oldPlayer;
			change.NewPlayer = newPlayer;
			change.OldIndex = oldIndex;
			return change;
		}

		/// <summary>The link moved in the source element's links from one list position to another, i.e. between the given ordinals.</summary>
		internal static ModelChange OrderChanged(ElementLink link, ModelElement source, Guid sourceRoleId, int oldPosition, int oldOrdinal, int newOrdinal)
		{
			ModelChange change = new ModelChange(ChangeKind.OrderChanged, link);
			change.OldPlayer = source;
			change.RoleId = sourceRoleId;
			change.OldIndex = oldPosition;
			change.Indexes = new int[] { oldOrdinal, newOrdinal };
			return change;
		}

		internal void Undo()
		{
			ElementLink link = this.Element as ElementLink;
			switch (this.Kind)
			{
				case ChangeKind.Added:
					if (link != null)
					{
						link.Detach(link.players[0]);
						link.Detach(link.players[1]);
					}
					this.Element.Store.RemoveElement(this.Element);
					this.Element.isDeleted = true;
					break;
				case ChangeKind.Deleted:
					this.Element.Restore();
					if (link != null)
					{
						for (int i = 0; i < 2; i++)
							link.Attach(link.players[i], this.Indexes[i]);
					}
					break;
				case ChangeKind.PropertyChanged:
					this.Handler.SetValueAsObject(this.Element, this.OldValue);
					break;
				case ChangeKind.RolePlayerChanged:
					link.Detach(this.NewPlayer);
					link.players[link.IndexOfRole(this.RoleId)] = this.OldPlayer;
					link.Attach(this.OldPlayer, this.OldIndex);
					break;
				case ChangeKind.OrderChanged:
					this.OldPlayer.links.Remove(link);
					this.OldPlayer.links.Insert(this.OldIndex, link);
					break;
			}
		}

		/// <summary>The event arguments that rules and store events get for this change.</summary>
		internal ElementEventArgs CreateArgs()
		{
			DomainDataDirectory directory = this.Element.Store.DomainDataDirectory;
			switch (this.Kind)
			{
				case ChangeKind.Added:
					return new ElementAddedEventArgs(this.Element);
				case ChangeKind.Deleted:
					return new ElementDeletedEventArgs(this.Element);
				case ChangeKind.PropertyChanged:
					return new ElementPropertyChangedEventArgs(this.Element, directory.FindDomainProperty(this.Handler.DomainPropertyId), this.OldValue, this.NewValue);
				case ChangeKind.RolePlayerChanged:
					return new RolePlayerChangedEventArgs((ElementLink)this.Element, directory.FindDomainRole(this.RoleId), this.OldPlayer, this.NewPlayer);
				default:
					ElementLink link = (ElementLink)this.Element;
					Guid counterpartRoleId = link.OppositeRoleId(this.RoleId);
					return new RolePlayerOrderChangedEventArgs(link, this.OldPlayer, directory.FindDomainRole(this.RoleId), link.GetRolePlayer(counterpartRoleId),
						directory.FindDomainRole(counterpartRoleId), this.Indexes[0], this.Indexes[1]);
			}
		}

		/// <summary>Raises the store event for this change.</summary>
		internal void Raise(Store store)
		{
			EventManagerDirectory events = store.EventManagerDirectory;
			ElementEventArgs args = CreateArgs();
			switch (this.Kind)
			{
				case ChangeKind.Added:
					events.ElementAdded.Raise(store, (ElementAddedEventArgs)args);
					break;
				case ChangeKind.Deleted:
					events.ElementDeleted.Raise(store, (ElementDeletedEventArgs)args);
					break;
				case ChangeKind.PropertyChanged:
					events.ElementPropertyChanged.Raise(store, (ElementPropertyChangedEventArgs)args);
					break;
				case ChangeKind.RolePlayerChanged:
					events.RolePlayerChanged.Raise(store, (RolePlayerChangedEventArgs)args);
					break;
				default:
					events.RolePlayerOrderChanged.Raise(store, (RolePlayerOrderChangedEventArgs)args);
					break;
			}
		}
	}
}
