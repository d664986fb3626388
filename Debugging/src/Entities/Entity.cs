/*
 * Base for data objects that track a change state and raise property-change notifications. The
 * state starts as Added and is protected so derived classes can move it, while callers can only
 * read it. The base change methods do nothing, report no change and return an empty list.
 * Notifications go through OnPropertyChanged(string), which drops them while SuspendEntityEvents
 * is true, into the overload that invokes subscribers.
 */
using System.ComponentModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace Debugging.Entities
{
    //
    // Tracks the most granular level of state of a data object.
    public class Entity : INotifyPropertyChanged
    {

        #region Entity Members

        //
        // Represents the state of the entity data, such as;
        //  Added, Changed, Unchanged & Deleted
        protected EntityState _entityState = EntityState.Added;

        /// <summary>
        /// Derived classes such as Shippers set it to Changed on an edit while Unchanged, and back
        /// to Unchanged on accept or cancel.
        /// </summary>
        public EntityState EntityState
        {
            get { return _entityState; }
        }

        //
        // Supresses notifications of property changes when true.
        private bool _suspendEntityEvents = false;

        public bool SuspendEntityEvents
        {
            set { _suspendEntityEvents = value; }
            get { return _suspendEntityEvents; }
        }

        //
        // A placeholder for external uses
        private object tag = null;

        public object Tag
        {
            set { tag = value; }
            get { return tag; }
        }

        #endregion

        #region Various Methods

        public virtual void AcceptChanges()
        {
        }

        public virtual void CancelChanges()
        {
        }

        public virtual bool HasDataChanged()
        {
            return false;
        }

        public virtual Collection<string> ChangedProperties()
        {
            return new Collection<string>();
        }

        #endregion

        #region Property Notification

        #region Fields

        private PropertyChangedEventHandler propertyChanged = null;

        #endregion

        #region Events and triggers

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { this.propertyChanged += value; }
            remove { this.propertyChanged -= value; }
        }

        //
        // fire event to wire up any listeners
        protected void OnPropertyChanged(string propertyName)
        {
            // While suspended the notification is simply lost; nothing is queued for later.
            if (!_suspendEntityEvents)
                this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // The delegate is null when nobody has subscribed, so without this check the call
            // would throw.
            if (this.propertyChanged != null)
            {
                this.propertyChanged(this, e);
            }
        }

        #endregion

        #endregion


    }

}
