/*
 * Supplies the changing and changed notifications for entities, an EntityState that starts as
 * Added, a switch that silences both events, and a free Tag object.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Entities
{
	public abstract class EntityBase : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// The same instance, with an empty property name, is sent for every changing event, so
		/// handlers cannot tell which property is about to change.
		/// </summary>
		protected static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		protected object _tag;
		protected EntityState _entityState = EntityState.Added;
		/// <summary>
		/// When this is true, both events are skipped, but derived setters still update
		/// EntityState.
		/// </summary>
		protected bool _suspendEntityEvents = false;

		public EntityState EntityState
		{
			get { return _entityState; }
			set { _entityState = value; }
		}

		public bool SuspendEntityEvents
		{
			get { return _suspendEntityEvents; }
			set { _suspendEntityEvents = value; }
		}

		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;
		
		protected virtual void SendPropertyChanging()
		{
			if ((PropertyChanging != null) && (!_suspendEntityEvents))
				PropertyChanging(this, emptyChangingEventArgs); 
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null) && (!_suspendEntityEvents))
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		} 

		#endregion

	}
}
