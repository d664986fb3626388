using System.Data;
using System.ComponentModel;
using System.Collections.ObjectModel;
namespace Dravivo.Sculpture.Entities
{
	/// <summary>
	/// Base Entity Class, designed to aid binding
	/// </summary>
	public class Entity: System.ComponentModel.INotifyPropertyChanged
	{
		#region fields

		/// <summary>
		/// A flag to indicate the state of the data inside the Entity
		/// Made protected to allow usage in child classes if needed
		/// </summary>
		protected EntityState _entityState = EntityState.Added;
		/// <summary>
		/// A flag to suspend entity Property Changed events
		/// </summary>
		private bool _suspendEntityEvents;
		#endregion fields

		#region properties
		/// <summary>
		/// State of the data in the Entity
		/// </summary>
		public EntityState EntityState
		{
			// This is read-only from outside. A new entity starts as Added, and only subclasses
			// can change it.
			get {return _entityState; }
		}
		/// <summary>
		/// Flag to determine if Entity events should be sent out
		/// </summary>
		public bool SuspendEntityEvents
		{
			get { return _suspendEntityEvents;}
			set {_suspendEntityEvents = value;}
		}

		private object tag;

		/// <summary>
		/// An auxilary information associated with the entity
		/// </summary>
		public object Tag
		{
			get{return tag;}
			set{tag = value;}
		}
		#endregion properties

		#region methods
		/// <summary>
		/// Resets all internal data.
		/// </summary>
		public virtual void AcceptChanges()
		{

		}

		/// <summary>
		/// Cancels all the changes. 
		/// </summary>
		public virtual void CancelChanges()
		{
			
		}

		/// <summary>
		/// Determines if the Entity has any changes.
		/// </summary>
		public virtual bool HasDataChanged()
		{
			// The base class always reports no changes.
			return false;
		}

		/// <summary>
		/// Produces a list of changed properties
		/// </summary>
		public virtual Collection<string> ChangedProperties()
		{
			// A new empty list is returned on each call, so callers may fill it without affecting
			// later results.
			return new Collection<string>();
		}
		#endregion methods

		#region events


		private PropertyChangedEventHandler _propertyChanged;
		/// <summary>
		/// Event to indicate invalidation on property change
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Synchronized locks on this instance, so concurrent add and remove calls cannot lose
			// a handler while the delegate is being combined.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_propertyChanged += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_propertyChanged -= value;
			}
		}

		/// <summary>
		/// Genearter PropertyChanged event
		/// OnPropertyChanged() Blocked if the state is set to suspended
		/// </summary>
		/// <param name="propertyName"></param>
		protected void OnPropertyChanged(string propertyName)
		{
			// Only this overload checks the suspend flag. Calling the PropertyChangedEventArgs
			// overload directly raises the event even while suspended.
			if (!_suspendEntityEvents)
				OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}
		
		/// <summary>
		/// Raises the PropertyChanged event to all subscribers.
		/// </summary>
		protected void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// With no subscribers the field is null, so nothing is raised.
			if (_propertyChanged != null)
			{
				_propertyChanged(this, e);
			}
		}
		#endregion events
	}
}
