// Stand-in for Visual Studio's DSL Tools runtime: the store that keeps elements, and its directories and factory.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.VisualStudio.Modeling
{
	/// <summary>
	/// In-memory store of model elements and links, with the domain models loaded into it, its
	/// transactions, rules and events. Services are handed on to the provider it was created with.
	/// </summary>
	public class Store : IServiceProvider, IDisposable
	{
		private IServiceProvider serviceProvider;
		private List<DomainModel> domainModels = new List<DomainModel>();
		private DomainDataDirectory domainDataDirectory = new DomainDataDirectory();
		private Dictionary<Guid, ModelElement> elements = new Dictionary<Guid, ModelElement>();
		private List<ModelElement> elementList = new List<ModelElement>();
		private TransactionManager transactionManager;
		private RuleManager ruleManager;
		private EventManagerDirectory eventManagerDirectory = new EventManagerDirectory();
		internal List<Moniker> monikers = new List<Moniker>();
		internal bool inRollback;

		public Store(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
			this.DefaultPartition = new Partition(this);
			this.ElementDirectory = new ElementDirectory(this);
			this.ElementFactory = new ElementFactory(this);
			this.transactionManager = new TransactionManager(this);
			this.ruleManager = new RuleManager(this);
			LoadDomainModels(typeof(CoreDomainModel));
		}

		public object GetService(Type serviceType)
		{
			return this.serviceProvider == null ? null : this.serviceProvider.GetService(serviceType);
		}

		/// <summary>Creates each domain model not yet loaded through its (Store) constructor and reads its reflection data.</summary>
		public void LoadDomainModels(params Type[] domainModelTypes)
		{
			if (domainModelTypes == null) throw new ArgumentNullException("domainModelTypes");
			foreach (Type type in domainModelTypes)
			{
				if (FindDomainModel(type) != null)
					continue;
				DomainModel domainModel = (DomainModel)Activator.CreateInstance(type, new object[] { this });
				this.domainModels.Add(domainModel);
				foreach (Type ruleType in this.domainDataDirectory.Add(domainModel))
					this.ruleManager.Register(ruleType);
			}
		}

		private DomainModel FindDomainModel(Type type)
		{
			foreach (DomainModel domainModel in this.domainModels)
			{
				if (domainModel.GetType() == type)
					return domainModel;
			}
			return null;
		}

		public DomainDataDirectory DomainDataDirectory
		{
			get { return this.domainDataDirectory; }
		}

		public Partition DefaultPartition { get; private set; }

		public ElementDirectory ElementDirectory { get; private set; }

		public ElementFactory ElementFactory { get; private set; }

		public TransactionManager TransactionManager
		{
			get { return this.transactionManager; }
		}

		public RuleManager RuleManager
		{
			get { return this.ruleManager; }
		}

		public EventManagerDirectory EventManagerDirectory
		{
			get { return this.eventManagerDirectory; }
		}

		/// <summary>True while a transaction rolls back its changes.</summary>
		public bool InUndoRedoOrRollback
		{
			get { return this.inRollback; }
		}

		public bool Disposed { get; private set; }

		internal IList<ModelElement> Elements
		{
			get { return this.elementList; }
		}

		internal void AddElement(ModelElement element)
		{
			if (!this.inRollback)
				this.transactionManager.CheckActive();
			if (this.elements.ContainsKey(element.Id))
				throw new InvalidOperationException("The store already holds an element with id " + element.Id + ".");
			this.elements.Add(element.Id, element);
			this.elementList.Add(element);
		}

		internal void RemoveElement(ModelElement element)
		{
			this.elements.Remove(element.Id);
			this.elementList.Remove(element);
		}

		internal ModelElement FindElement(Guid id)
		{
			ModelElement element;
			this.elements.TryGetValue(id, out element);
			return element;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && !this.Disposed)
			{
				this.Disposed = true;
				this.transactionManager.Close();
			}
		}
	}

	/// <summary>The domain model every store holds: the ModelElement and ElementLink classes.</summary>
	internal sealed class CoreDomainModel : DomainModel
	{
		public CoreDomainModel(Store store)
			: base(store, new Guid("f6e6b9c4-5a3e-4d0b-9c1e-1d3b0e6f0a00"))
		{
		}

		protected override Type[] GetGeneratedDomainModelTypes()
		{
			return new Type[] { typeof(ModelElement), typeof(ElementLink) };
		}
	}

	/// <summary>The part of a store elements are created in; a store has one.</summary>
	public class Partition
	{
		private Store store;

		internal Partition(Store store)
		{
			this.store = store;
		}

		public Store Store
		{
			get { return this.store; }
		}

		public DomainDataDirectory DomainDataDirectory
		{
			get { return this.store.DomainDataDirectory; }
		}
	}

	/// <summary>Finds the elements of a store.</summary>
	public class ElementDirectory
	{
		private Store store;

		internal ElementDirectory(Store store)
		{
			this.store = store;
		}

		public ReadOnlyCollection<ModelElement> AllElements
		{
			get { return new List<ModelElement>(this.store.Elements).AsReadOnly(); }
		}

		/// <summary>The elements of type T or a type derived from it, in the order they were created.</summary>
		public ReadOnlyCollection<T> FindElements<T>() where T : ModelElement
		{
			List<T> result = new List<T>();
			foreach (ModelElement element in this.store.Elements)
			{
				T typed = element as T;
				if (typed != null)
					result.Add(typed);
			}
			return result.AsReadOnly();
		}

		/// <summary>The element with the id, or null.</summary>
		public ModelElement FindElement(Guid id)
		{
			return this.store.FindElement(id);
		}
	}

	/// <summary>Creates elements by domain class id, through the domain model's factory methods.</summary>
	public class ElementFactory
	{
		/// <summary>The pseudo property id whose PropertyAssignment gives a new element its id.</summary>
		public static readonly Guid IdPropertyAssignment = new Guid("f6e6b9c4-5a3e-4d0b-9c1e-1d3b0e6f0aff");

		private Store store;

		internal ElementFactory(Store store)
		{
			this.store = store;
		}

		public ModelElement CreateElement(Guid domainClassId, params PropertyAssignment[] propertyAssignments)
		{
			DomainClassInfo domainClass = this.store.DomainDataDirectory.GetDomainClass(domainClassId);
			return domainClass.DomainModel.DomainModel.CreateElement(this.store.DefaultPartition, domainClass.ImplementationClass, propertyAssignments ?? new PropertyAssignment[0]);
		}

		public ElementLink CreateElementLink(Guid domainRelationshipId, params RoleAssignment[] roleAssignments)
		{
			DomainClassInfo domainClass = this.store.DomainDataDirectory.GetDomainClass(domainRelationshipId);
			return domainClass.DomainModel.DomainModel.CreateElementLink(this.store.DefaultPartition, domainClass.ImplementationClass, roleAssignments, new PropertyAssignment[0]);
		}
	}
}
