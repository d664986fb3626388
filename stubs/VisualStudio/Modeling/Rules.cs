// Stand-in for Visual Studio's DSL Tools runtime: rules, the rule manager, store events and their arguments.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
	#region Event arguments

	/// <summary>A change to an element.</summary>
	public class ElementEventArgs : EventArgs
	{
		internal ElementEventArgs(ModelElement modelElement)
		{
			this.ModelElement = modelElement;
		}

		public ModelElement ModelElement { get; private set; }
	}

	public class ElementAddedEventArgs : ElementEventArgs
	{
		internal ElementAddedEventArgs(ModelElement modelElement)
			: base(modelElement)
		{
		}
	}

	public class ElementDeletedEventArgs : ElementEventArgs
	{
		internal ElementDeletedEventArgs(ModelElement modelElement)
			: base(modelElement)
		{
		}
	}

	public class ElementPropertyChangedEventArgs : ElementEventArgs
	{
		internal ElementPropertyChangedEventArgs(ModelElement modelElement, DomainPropertyInfo domainProperty, object oldValue, object newValue)
			: base(modelElement)
		{
			this.DomainProperty = domainProperty;
			this.OldValue = oldValue;
			this.NewValue = newValue;
		}

		public DomainPropertyInfo DomainProperty { get; private set; }

		public object OldValue { get; private set; }

		public object NewValue { get; private set; }
	}

	/// <summary>Another element plays a role of a link; ModelElement is the link.</summary>
	public class RolePlayerChangedEventArgs : ElementEventArgs
	{
		internal RolePlayerChangedEventArgs(ElementLink link, DomainRoleInfo domainRole, ModelElement oldRolePlayer, ModelElement newRolePlayer)
			: base(link)
		{
			this.DomainRole = domainRole;
			this.OldRolePlayer = oldRolePlayer;
			this.NewRolePlayer = newRolePlayer;
		}

		public ElementLink ElementLink
		{
			get { return (ElementLink)this.ModelElement; }
		}

		public DomainRoleInfo DomainRole { get; private set; }

		public DomainRelationshipInfo DomainRelationship
		{
			get { return this.DomainRole == null ? this.ElementLink.GetDomainRelationship() : this.DomainRole.DomainRelationship; }
		}

		public ModelElement OldRolePlayer { get; private set; }

		public ModelElement NewRolePlayer { get; private set; }
	}

	/// <summary>A link moved among the links of its source element; the counterpart is the element it links to.</summary>
	public class RolePlayerOrderChangedEventArgs : ElementEventArgs
	{
		internal RolePlayerOrderChangedEventArgs(ElementLink link, ModelElement sourceElement, DomainRoleInfo sourceDomainRole, ModelElement counterpartRolePlayer, DomainRoleInfo counterpartDomainRole, int oldOrdinal, int newOrdinal)
			: base(link)
		{
			this.SourceElement = sourceElement;
			this.SourceDomainRole = sourceDomainRole;
			this.CounterpartRolePlayer = counterpartRolePlayer;
			this.CounterpartDomainRole = counterpartDomainRole;
			this.OldOrdinal = oldOrdinal;
			this.NewOrdinal = newOrdinal;
		}

		public ModelElement SourceElement { get; private set; }

		public DomainRoleInfo SourceDomainRole { get; private set; }

		public ModelElement CounterpartRolePlayer { get; private set; }

		public DomainRoleInfo CounterpartDomainRole { get; private set; }

		public DomainRelationshipInfo DomainRelationship
		{
			get { return this.CounterpartDomainRole.DomainRelationship; }
		}

		public int OldOrdinal { get; private set; }

		public int NewOrdinal { get; private set; }
	}

	#endregion

	#region Store events

	/// <summary>The handlers of one kind of store event, raised after the top-level transaction commits.</summary>
	public abstract class ModelEventManager<TEventArgs> where TEventArgs : EventArgs
	{
		private List<EventHandler<TEventArgs>> handlers = new List<EventHandler<TEventArgs>>();

		internal ModelEventManager()
		{
		}

		/// <summary>
		/// This stub's Add takes only a handler, so each handler hears the event for every element
		/// in the store. The real ModelEventManager also has an Add overload that takes a
		/// DomainClassInfo, which limits a handler to changes on instances of that domain class.
		/// </summary>
		public void Add(EventHandler<TEventArgs> handler)
		{
			if (handler == null) throw new ArgumentNullException("handler");
			this.handlers.Add(handler);
		}

		public void Remove(EventHandler<TEventArgs> handler)
		{
			this.handlers.Remove(handler);
		}

		internal void Raise(object sender, TEventArgs args)
		{
			foreach (EventHandler<TEventArgs> handler in this.handlers.ToArray())
				handler(sender, args);
		}
	}

	public sealed class ElementAddedEventManager : ModelEventManager<ElementAddedEventArgs>
	{
	}

	public sealed class ElementDeletedEventManager : ModelEventManager<ElementDeletedEventArgs>
	{
	}

	public sealed class ElementPropertyChangedEventManager : ModelEventManager<ElementPropertyChangedEventArgs>
	{
	}

	public sealed class RolePlayerChangedEventManager : ModelEventManager<RolePlayerChangedEventArgs>
	{
	}

	public sealed class RolePlayerOrderChangedEventManager : ModelEventManager<RolePlayerOrderChangedEventArgs>
	{
	}

	/// <summary>The store's event managers.</summary>
	public class EventManagerDirectory
	{
		private ElementAddedEventManager elementAdded = new ElementAddedEventManager();
		private ElementDeletedEventManager elementDeleted = new ElementDeletedEventManager();
		private ElementPropertyChangedEventManager elementPropertyChanged = new ElementPropertyChangedEventManager();
		private RolePlayerChangedEventManager rolePlayerChanged = new RolePlayerChangedEventManager();
		private RolePlayerOrderChangedEventManager rolePlayerOrderChanged = new RolePlayerOrderChangedEventManager();

		internal EventManagerDirectory()
		{
		}

		public ElementAddedEventManager ElementAdded
		{
			get { return this.elementAdded; }
		}

		public ElementDeletedEventManager ElementDeleted
		{
			get { return this.elementDeleted; }
		}

		public ElementPropertyChangedEventManager ElementPropertyChanged
		{
			get { return this.elementPropertyChanged; }
		}

		public RolePlayerChangedEventManager RolePlayerChanged
		{
			get { return this.rolePlayerChanged; }
		}

		public RolePlayerOrderChangedEventManager RolePlayerOrderChanged
		{
			get { return this.rolePlayerOrderChanged; }
		}
	}

	#endregion

	#region Rules

	/// <summary>When a rule fires: as the change happens, when its transaction commits, or when the outermost one does.</summary>
	public enum TimeToFire
	{
		TopLevelCommit,
		LocalCommit,
		Inline
	}

	/// <summary>Names the domain class (or relationship) whose changes a rule reacts to.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class RuleOnAttribute : Attribute
	{
		private TimeToFire fireTime = TimeToFire.TopLevelCommit;

		public RuleOnAttribute(Type typeRuleIsDefinedOn)
		{
			this.TypeRuleIsDefinedOn = typeRuleIsDefinedOn;
		}

		public Type TypeRuleIsDefinedOn { get; private set; }

		public TimeToFire FireTime
		{
			get { return this.fireTime; }
			set { this.fireTime = value; }
		}

		/// <summary>Rules with a lower priority fire first.</summary>
		public int Priority { get; set; }

		public bool InitiallyDisabled { get; set; }
	}

	public abstract class Rule
	{
	}

	public abstract class AddRule : Rule
	{
		public virtual void ElementAdded(ElementAddedEventArgs e)
		{
		}
	}

	public abstract class DeleteRule : Rule
	{
		public virtual void ElementDeleted(ElementDeletedEventArgs e)
		{
		}
	}

	public abstract class ChangeRule : Rule
	{
		public virtual void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
		}
	}

	public abstract class RolePlayerChangeRule : Rule
	{
		public virtual void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
		}
	}

	public abstract class RolePlayerPositionChangeRule : Rule
	{
		public virtual void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e)
		{
		}
	}

	/// <summary>The rules of a store's domain models, which of them are enabled, and their firing.</summary>
	public class RuleManager
	{
		private sealed class Registration
		{
			internal Rule Rule;
			internal RuleOnAttribute On;
		}

		private sealed class Pending
		{
			internal Registration Registration;
			internal ModelChange Change;
		}

		private Store store;
		private List<Registration> registrations = new List<Registration>();
		private Dictionary<Type, bool> enabled = new Dictionary<Type, bool>();

		internal RuleManager(Store store)
		{
			this.store = store;
		}

		public void EnableRule(Type ruleType)
		{
			if (ruleType == null) throw new ArgumentNullException("ruleType");
			this.enabled[ruleType] = true;
		}

		public void DisableRule(Type ruleType)
		{
			if (ruleType == null) throw new ArgumentNullException("ruleType");
			this.enabled[ruleType] = false;
		}

		internal bool IsRuleEnabled(Type ruleType)
		{
			bool result;
			return this.enabled.TryGetValue(ruleType, out result) && result;
		}

		internal void Register(Type ruleType)
		{
			Rule rule = (Rule)Activator.CreateInstance(ruleType, true);
			bool initiallyEnabled = true;
			foreach (RuleOnAttribute on in ruleType.GetCustomAttributes(typeof(RuleOnAttribute), false))
			{
				Registration registration = new Registration();
				registration.Rule = rule;
				registration.On = on;
				this.registrations.Add(registration);
				if (on.InitiallyDisabled)
					initiallyEnabled = false;
			}
			this.enabled[ruleType] = initiallyEnabled;
		}

		private bool Applies(Registration registration, ModelChange change)
		{
			if (!registration.On.TypeRuleIsDefinedOn.IsInstanceOfType(change.Element))
				return false;
			switch (change.Kind)
			{
				case ChangeKind.Added: return registration.Rule is AddRule;
				case ChangeKind.Deleted: return registration.Rule is DeleteRule;
				case ChangeKind.PropertyChanged: return registration.Rule is ChangeRule;
				case ChangeKind.RolePlayerChanged: return registration.Rule is RolePlayerChangeRule;
				default: return registration.Rule is RolePlayerPositionChangeRule;
			}
		}

		private void Fire(Registration registration, ModelChange change)
		{
			if (!IsRuleEnabled(registration.Rule.GetType()))
				return;
			ElementEventArgs args = change.CreateArgs();
			switch (change.Kind)
			{
				case ChangeKind.Added:
					((AddRule)registration.Rule).ElementAdded((ElementAddedEventArgs)args);
					break;
				case ChangeKind.Deleted:
					((DeleteRule)registration.Rule).ElementDeleted((ElementDeletedEventArgs)args);
					break;
				case ChangeKind.PropertyChanged:
					((ChangeRule)registration.Rule).ElementPropertyChanged((ElementPropertyChangedEventArgs)args);
					break;
				case ChangeKind.RolePlayerChanged:
					((RolePlayerChangeRule)registration.Rule).RolePlayerChanged((RolePlayerChangedEventArgs)args);
					break;
				default:
					((RolePlayerPositionChangeRule)registration.Rule).RolePlayerPositionChanged((RolePlayerOrderChangedEventArgs)args);
					break;
			}
		}

		internal void FireInline(ModelChange change)
		{
			foreach (Registration registration in this.registrations.ToArray())
			{
				if (registration.On.FireTime == TimeToFire.Inline && Applies(registration, change))
					Fire(registration, change);
			}
		}

		/// <summary>
		/// Fires the local-commit rules on the changes that have not had them yet and, at the top level,
		/// the top-level-commit rules on all changes; changes the rules make are handled too, lowest priority first.
		/// </summary>
		internal void FireCommitRules(Transaction transaction, bool topLevel)
		{
			List<Pending> queue = new List<Pending>();
			int scanned = 0;
			while (true)
			{
				for (; scanned < transaction.changes.Count; scanned++)
				{
					ModelChange change = transaction.changes[scanned];
					bool local = !change.LocalRulesFired;
					change.LocalRulesFired = true;
					foreach (Registration registration in this.registrations)
					{
						TimeToFire time = registration.On.FireTime;
						if (((time == TimeToFire.LocalCommit && local) || (time == TimeToFire.TopLevelCommit && topLevel)) && Applies(registration, change))
						{
							Pending pending = new Pending();
							pending.Registration = registration;
							pending.Change = change;
							queue.Add(pending);
						}
					}
				}
				if (queue.Count == 0)
					break;
				int next = 0;
				for (int i = 1; i < queue.Count; i++)
				{
					if (queue[i].Registration.On.Priority < queue[next].Registration.On.Priority)
						next = i;
				}
				Pending fired = queue[next];
				queue.RemoveAt(next);
				Fire(fired.Registration, fired.Change);
			}
		}
	}

	#endregion
}
