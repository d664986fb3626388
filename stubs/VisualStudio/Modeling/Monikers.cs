// Stand-in for Visual Studio's DSL Tools runtime: monikers (references by name read from files) and their resolution.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>What a moniker refers to: a qualified name, the relationship it was read for and the class it names.</summary>
	public class MonikerKey
	{
		public MonikerKey(string monikerName, Guid relationshipDomainClassId, Guid domainClassId, Store store)
		{
			this.MonikerName = monikerName;
			this.RelationshipDomainClassId = relationshipDomainClassId;
			this.DomainClassId = domainClassId;
			this.Store = store;
		}

		public string MonikerName { get; private set; }

		public Guid RelationshipDomainClassId { get; private set; }

		public Guid DomainClassId { get; private set; }

		public Store Store { get; private set; }
	}

	/// <summary>
	/// A reference read from a file. Once it stands for a role of a link (SetRolePlayerMoniker) the store
	/// keeps it until a resolver finds the element and makes it the role player.
	/// </summary>
	public class Moniker
	{
		private MonikerKey key;
		private Store store;

		public Moniker(MonikerKey key, Store store)
		{
			if (key == null) throw new ArgumentNullException("key");
			if (store == null) throw new ArgumentNullException("store");
			this.key = key;
			this.store = store;
		}

		public MonikerKey MonikerKey
		{
			get { return this.key; }
		}

		public Store Store
		{
			get { return this.store; }
		}

		/// <summary>The link whose role the moniker stands for, or null.</summary>
		public ElementLink Link { get; private set; }

		public Guid DomainRoleId { get; private set; }

		public string Location { get; set; }

		public int Line { get; set; }

		public int Column { get; set; }

		internal void Attach(ElementLink link, Guid domainRoleId)
		{
			this.Link = link;
			this.DomainRoleId = domainRoleId;
			if (!this.store.monikers.Contains(this))
				this.store.monikers.Add(this);
		}

		public override string ToString()
		{
			return this.key.MonikerName;
		}
	}

	/// <summary>Finds the element a moniker names.</summary>
	public interface IMonikerResolver
	{
		ModelElement ResolveMoniker(Moniker moniker);
	}

	/// <summary>Two elements have the same qualified name.</summary>
	public class AmbiguousMonikerException : Exception
	{
		public AmbiguousMonikerException(string moniker, ModelElement element)
			: base(string.Format(CultureInfo.CurrentCulture, "The moniker '{0}' names more than one element.", moniker))
		{
			this.Moniker = moniker;
			this.Element = element;
		}

		public string Moniker { get; private set; }

		/// <summary>The element that already had the name.</summary>
		public ModelElement Element { get; private set; }
	}

	/// <summary>
	/// Resolves monikers by the qualified names of the store's elements. ResolveMonikers sets the role
	/// players of the links the store's pending monikers stand for.
	/// </summary>
	public class SimpleMonikerResolver : IMonikerResolver, IDisposable
	{
		private Store store;
		private Dictionary<string, ModelElement> names = new Dictionary<string, ModelElement>();
		private bool namesBuilt;

		public SimpleMonikerResolver(Store store)
		{
			if (store == null) throw new ArgumentNullException("store");
			this.store = store;
		}

		public Store Store
		{
			get { return this.store; }
		}

		public bool IsDisposed { get; private set; }

		/// <summary>Whether a name starts at the root ("/...").</summary>
		public static bool IsFullyQualified(string moniker)
		{
			return moniker != null && moniker.StartsWith("/", StringComparison.Ordinal);
		}

		protected virtual bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			return domainClassInfo != null && domainClassInfo.NameDomainProperty != null;
		}

		protected virtual string CalculateQualifiedName(ModelElement element)
		{
			return "/" + SerializationUtilities.GetElementName(element);
		}

		protected virtual string UnresolvedMonikerExceptionMessage
		{
			get { return "A reference in the file names no element."; }
		}

		/// <summary>Called for a moniker no element answers to; throws unless overridden.</summary>
		protected virtual void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			throw new InvalidOperationException(this.UnresolvedMonikerExceptionMessage + " (" + moniker + ")");
		}

		/// <summary>Called when the link would duplicate one its relationship already has; deletes it.</summary>
		protected virtual void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (moniker.Link != null && !moniker.Link.IsDeleted)
				moniker.Link.Delete();
		}

		/// <summary>Called when two elements have the same qualified name; throws AmbiguousMonikerException naming the first.</summary>
		protected virtual void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			throw new AmbiguousMonikerException(moniker, element1);
		}

		/// <summary>Adds the element's qualified name; a name another element has is ambiguous.</summary>
		public void ProcessAddedElement(ModelElement element)
		{
			if (element == null) throw new ArgumentNullException("element");
			if (!CanBeMonikerized(element.GetDomainClass()))
				return;
			string name = CalculateQualifiedName(element);
			if (string.IsNullOrEmpty(name))
				return;
			ModelElement existing;
			if (this.names.TryGetValue(name, out existing) && existing != element && !existing.IsDeleted)
				OnAmbiguousMoniker(null, name, existing, element);
			else
				this.names[name] = element;
		}

		/// <summary>The element of the moniker's class (or a derived one) with the moniker's name, or null.</summary>
		public virtual ModelElement ResolveMoniker(Moniker moniker)
		{
			if (moniker == null) throw new ArgumentNullException("moniker");
			if (!this.namesBuilt)
			{
				this.namesBuilt = true;
				foreach (ModelElement element in this.store.ElementDirectory.AllElements)
				{
					if (!CanBeMonikerized(element.GetDomainClass()))
						continue;
					string name = CalculateQualifiedName(element);
					if (!string.IsNullOrEmpty(name) && !this.names.ContainsKey(name))
						this.names.Add(name, element);
				}
			}
			ModelElement found;
			if (!this.names.TryGetValue(moniker.MonikerKey.MonikerName, out found) || found.IsDeleted)
				return null;
			return found.GetDomainClass().IsDerivedFrom(moniker.MonikerKey.DomainClassId) ? found : null;
		}

		/// <summary>
		/// Makes the elements the store's pending monikers resolve to the players of their links; reports
		/// unresolved monikers (whose links are then deleted) and links that would be duplicates.
		/// Runs in the transaction of the load.
		/// </summary>
		public void ResolveMonikers(SerializationResult serializationResult)
		{
			foreach (Moniker moniker in new List<Moniker>(this.store.monikers))
			{
				ElementLink link = moniker.Link;
				if (link == null || link.IsDeleted)
				{
					this.store.monikers.Remove(moniker);
					continue;
				}
				if (!CanBeMonikerized(this.store.DomainDataDirectory.GetDomainClass(moniker.MonikerKey.DomainClassId)))
					continue;
				this.store.monikers.Remove(moniker);
				ModelElement target = ResolveMoniker(moniker);
				if (target == null)
				{
					OnUnresolvedMoniker(serializationResult, moniker);
					link.Delete();
				}
				else if (IsDuplicate(link, moniker.DomainRoleId, target))
					OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
				else
					DomainRoleInfo.SetRolePlayer(link, moniker.DomainRoleId, target);
			}
		}

		private static bool IsDuplicate(ElementLink link, Guid roleId, ModelElement target)
		{
			DomainRelationshipInfo relationship = link.GetDomainRelationship();
			Guid otherRoleId = link.OppositeRoleId(roleId);
			ModelElement other = link.GetRolePlayer(otherRoleId);
			if (relationship == null || relationship.AllowsDuplicates || other == null)
				return false;
			foreach (ElementLink candidate in DomainRoleInfo.LinksOf(other, otherRoleId))
			{
				if (candidate != link && candidate.GetType() == link.GetType() && candidate.GetRolePlayer(roleId) == target)
					return true;
			}
			return false;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			this.IsDisposed = true;
			this.names.Clear();
		}
	}
}
