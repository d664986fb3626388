namespace Norderio.Sculpture.DAAB.Entities
{
    using System;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;

    /// <summary>
	/// This base is inherited by all entities and
	/// implements the notification pattern used for the UI binding.
	/// </summary>
    public class EntityBase : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Private member data for the state of the entity
        /// when changes to the entity are made, this value will
        /// be set to indicate that on an update, a save needs
        /// to be done to the entity
        /// </summary>
        protected EntityState _entityState = EntityState.Added;

        /// <summary>
        /// Holder for extended data relate to entity
        /// </summary>
        protected object _tag;

        /// <summary>
        /// Private flag to indicate that events should not be raised
        /// </summary>
        protected bool _suspendEntityEvents;

        #endregion

        #region Empty Event Args

        /// <summary>
        /// Argument that is passed around for the PropertyChanging event
        /// </summary>
        protected static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #endregion Empty Event Args

        #region Public Properties

        /// <summary>
        /// Indicates the current state of the entity
        /// </summary>
        public EntityState EntityState
        {
            // New instances start as Added; nothing here moves the state on its own, so derived
            // code or callers must set Changed, Unchanged or Deleted.
            get { return _entityState; }
            // Setting the state raises no change notification and ignores SuspendEntityEvents.
            set { _entityState = value; }
        }

        /// <summary>
        /// Sets or gets flag to determine if events should be suspended
        /// </summary>
        public bool SuspendEntityEvents
        {
            get { return _suspendEntityEvents; }
            // While true, both Send methods return without raising; skipped notifications are
            // dropped, not replayed when set back to false.
            set { _suspendEntityEvents = value; }
        }

        /// <summary>
        /// Slot for caller data; the base class never reads it.
        /// </summary>
        public object Tag
        {
            get { return _tag; }
            set { _tag = value; }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Used to mark all the child objects with a state of unchanged
        /// </summary>
        public virtual void AcceptChanges()
        {
            //Optional: Implement in custom objects
        }


        /// <summary>
        /// Used to cancel the changes made to the child objects
        /// </summary>
        public virtual void CancelChanges()
        {
            //Optional: Implement in custom objects
        }


        /// <summary>
        /// Method used to determine if any of the objects used in the entity
        /// have had state changes
        /// </summary>
        public virtual bool HasDataChanged()
        {
            //Optional: Implement in custom objects
            return false ;
        }

        /// <summary>
        ///	Used to get the properties that have changed in the object
        /// Useful when determining what information to save
        /// </summary>
        /// <returns>System.Collections.ObjectModel.Collection</returns>
        public virtual Collection<string> ChangedProperties()
        {
            //This is a default implementation, override in the entity
            return new Collection<string>();
        }
        #endregion Public Methods

        #region PropertyChanging Event

        /// <summary>
        /// Handlers subscribed to the PropertyChanging event
        /// </summary>
        private PropertyChangingEventHandler PropertyChangingEvent;

        /// <summary>
        /// PropertyChanging -- Occurs before the propery is actually changed.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging
        {
            // Synchronized locks on this instance, so concurrent subscribe and unsubscribe calls
            // on one entity run one at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.PropertyChangingEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.PropertyChangingEvent -= value;
            }
        }

        /// <summary>
        /// Raises the PropertyChangingEvent event
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if (PropertyChangingEvent != null && !_suspendEntityEvents)
            {
                // Every raise passes the one shared args object with an empty property name, so
                // listeners learn that some change is coming but not which property.
                PropertyChangingEvent(this, emptyChangingEventArgs);
            }
        }

        #endregion PropertyChanging Event

        #region PropertyChanged Event

        /// <summary>
        /// Handlers subscribed to the PropertyChanged event
        /// </summary>
        private PropertyChangedEventHandler PropertyChangedEvent;

        /// <summary>
        /// PropertyChanged -- Occurs after the propery is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.PropertyChangedEvent += value;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.PropertyChangedEvent -= value;
            }
        }

        /// <summary>
        /// Raises the PropertyChanged event
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            // Suspension is checked on each call, so toggling it takes effect for the very next
            // property change.
            if (PropertyChangedEvent != null && !_suspendEntityEvents) 
            {
                // Unlike PropertyChanging, a new args object carries the given name; a null or
                // empty name is passed through as is.
                PropertyChangedEvent(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion PropertyChanged Event

    }
}
