/*
 * Serves as the base for data entities: it holds a tracking state, a free-form tag and a switch
 * that silences change notifications. Derived property setters call SendPropertyChanging before
 * writing a field and SendPropertyChanged after it. The EntityState value is only read and written
 * here; derived setters decide when it moves.
 */
namespace ElmeRia.Entities {
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Runtime.CompilerServices;
    
    
    [DataContract()]
    public abstract class EntityBase : INotifyPropertyChanging, INotifyPropertyChanged {

        /// <summary>
        /// New instances start as Added; derived setters only promote Unchanged to Changed, so an
        /// Added entity stays Added however often it is edited.
        /// </summary>
        protected EntityState _entityState = EntityState.Added;

        protected object _tag = null;
        
        /// <summary>
        /// When true, both Send methods raise nothing, but derived setters still update
        /// _entityState.
        /// </summary>
        protected bool _suspendEntityEvents = false;

        [field:NonSerialized()]
        public event PropertyChangingEventHandler PropertyChanging;

        [field:NonSerialized()]
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// One shared instance with an empty property name serves every PropertyChanging event, so
        /// listeners are never told which property is about to change.
        /// </summary>
        protected static System.ComponentModel.PropertyChangingEventArgs _emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        protected EntityBase() { }
        
        public EntityState EntityState {
            get {
                return _entityState;
            }
            set {
                _entityState = value;
            }
        }
        
        public bool SuspendEntityEvents {
            get {
                return _suspendEntityEvents;
            }
            set {
                _suspendEntityEvents = value;
            }
        }

        public object Tag {
            get {
                return _tag;
            }
            set {
                _tag = value;
            }
        }
        
        protected virtual void SendPropertyChanging() {

            if (PropertyChanging != null && _suspendEntityEvents == false) {
                PropertyChanging(this, _emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new args object is built per call, so the changed event carries the real property
        /// name, unlike the changing event.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName) {

            if (PropertyChanged != null && _suspendEntityEvents == false) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
