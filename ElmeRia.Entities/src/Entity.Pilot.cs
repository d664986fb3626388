/*
 * Maps the dbo.Pilot table for LINQ to SQL and serializes it as a data contract, holding a
 * database-generated short id, a required name and the pilot's passenger logs. Property setters
 * report changes through the base class and move an Unchanged entity to Changed. The passenger log
 * set calls back on add and remove to point each log's Pilot at this pilot or clear it. Copy and
 * Clone give a shallow copy.
 */
namespace ElmeRia.Entities
{
    [System.Runtime.Serialization.DataContractAttribute()]
    [System.Data.Linq.Mapping.TableAttribute(Name="dbo.Pilot")]
    public  class Pilot : EntityBase
    {
        private short _pilotId;
        private string _pilotName;
        private System.Data.Linq.EntitySet<PassengerLog> _passengerLogList;

        public Pilot()
        {
            // Both constructors wire the set's add and remove callbacks; CreatePilot goes through
            // this constructor, so it gets the same wiring.
            _passengerLogList = new System.Data.Linq.EntitySet<PassengerLog>(attach_PassengerLogList, detach_PassengerLogList);
        }

        public Pilot(short pilotId, string pilotName)
        {
            _pilotId = pilotId; 
            _pilotName = pilotName; 
            _passengerLogList = new System.Data.Linq.EntitySet<PassengerLog>(attach_PassengerLogList, detach_PassengerLogList);
        }

        /// <summary>
        /// Assigns the fields directly, so no change events are raised and the entity state is not
        /// touched.
        /// </summary>
        public static Pilot CreatePilot(short pilotId,string pilotName)
        {
              Pilot c = new Pilot();
              c._pilotId = pilotId;
              c._pilotName = pilotName;
              return c;
        }

        /// <summary>
        /// The database fills this identity column and AutoSync.OnInsert copies it back after
        /// insert.
        /// </summary>
        [System.Data.Linq.Mapping.ColumnAttribute(Name="PilotId", Storage="_pilotId", AutoSync=System.Data.Linq.Mapping.AutoSync.OnInsert, DbType="SmallInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, CanBeNull = false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]        
        public  short PilotId
        {
            get
            {
                return this._pilotId;
            }
            set
            {
                // Setting an equal value does nothing: no events and no state change.
                if ((this._pilotId != value)) 
                { 
                    this.SendPropertyChanging();
                    this._pilotId = value;
                    this.SendPropertyChanged("PilotId");
                    // Only Unchanged moves to Changed, so renaming a pilot that is Added leaves it
                    // Added.
                    if ((this._entityState == EntityState.Unchanged)) this._entityState = EntityState.Changed;
               }
            }
        }

        [System.Data.Linq.Mapping.ColumnAttribute(Name="PilotName", Storage="_pilotName", DbType="VarChar NOT NULL", IsPrimaryKey=false, CanBeNull = false)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]        
        public  string PilotName
        {
            get
            {
                return this._pilotName;
            }
            set
            {
                if ((this._pilotName != value)) 
                { 
                    this.SendPropertyChanging();
                    this._pilotName = value;
                    this.SendPropertyChanged("PilotName");
                    if ((this._entityState == EntityState.Unchanged)) this._entityState = EntityState.Changed;
               }
            }
        }

        [System.Data.Linq.Mapping.AssociationAttribute(Name="Association1", Storage="_passengerLogList", ThisKey="PilotId", OtherKey="PilotId")]
        public System.Data.Linq.EntitySet<PassengerLog> PassengerLogList
        {
            get
            {
                return this._passengerLogList;
            }
            set
            {
                // Assign replaces the set's contents in place, keeping the callbacks wired in the
                // constructor.
                this._passengerLogList.Assign(value);
            }
        }

        /// <summary>
        /// Runs when a log joins the set and sets the log's back-reference, so both sides of the
        /// association agree.
        /// </summary>
        private void attach_PassengerLogList(PassengerLog entity)
        {
            this.SendPropertyChanging();
            entity.Pilot = this;
        }

        private void detach_PassengerLogList(PassengerLog entity)
        {
            this.SendPropertyChanging();
            entity.Pilot = null;
        }

        public  Pilot Copy()
        {
            Pilot c = new Pilot();
            c._pilotId = this._pilotId;
            c._pilotName = this._pilotName;
            // The copy and this pilot share one passenger log set.
            c._passengerLogList = this._passengerLogList;
            c._entityState = this._entityState;
            c._suspendEntityEvents = this._suspendEntityEvents;
            c._tag = this._tag;
            return c;
        }

        public object Clone()
        {
            return this.Copy();
        }

        /// <summary>
        /// Compares only id and name; passenger logs, state and tag are ignored.
        /// </summary>
        public bool Equals(Pilot obj) 
        {   
            if (obj._pilotId != this._pilotId) return false;
            if (obj._pilotName != this._pilotName) return false;
            return true;
        }

        public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(); 
            sb.AppendFormat("<PilotId>{0}</PilotId>{1}", this._pilotId.ToString(), System.Environment.NewLine);
            // A null name is left out, so id 3 with no name gives only <PilotId>3</PilotId> and a
            // newline.
            if (this._pilotName != null)
                sb.AppendFormat("<PilotName>{0}</PilotName>{1}", this._pilotName.ToString(), System.Environment.NewLine);
            return sb.ToString();
        }
    }
}	
