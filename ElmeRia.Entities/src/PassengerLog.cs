/*
 * Maps one row of dbo.PassengerLog for LINQ to SQL and also exposes it as a data contract, with
 * Enterprise Library validation attributes on several text columns. Every scalar setter follows
 * one pattern: do nothing if the value is equal, otherwise raise PropertyChanging, write the
 * field, raise PropertyChanged and promote Unchanged to Changed. PilotId and the Pilot association
 * are kept consistent: once a Pilot is loaded or assigned, the key can only change through Pilot,
 * which also moves this entry between pilots' PassengerLogList collections. Copy, Equals and
 * ToString work field by field over the column fields.
 */
namespace ElmeRia.Entities {
    using System;
    using System.Collections.Generic;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
	using System.Data;
	using System.Text;
	using System.Runtime.Serialization;
	using Microsoft.Practices.EnterpriseLibrary.Validation;
	using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
	using System.Runtime.CompilerServices;
    
    
	[Table(Name="dbo.PassengerLog")]
	[DataContract()]
	public class PassengerLog : EntityBase {
		
		private System.Int64 _passengerId;
		
		private System.Nullable<System.DateTime> _flightDate;
		
		private System.String _passengerName;

		private System.Int16 _age;
		
		private System.String _gender;
		
		private System.String _mobile;
		
		private System.String _email;
		
		private System.String _amountEarned;
		
		private System.String _city;
		
		private System.String _launchCount;
		
		private System.Nullable<System.Int16> _pilotId;
		
		/// <summary>
		/// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false, which
		/// is what lets PilotId be set freely until Pilot is touched.
		/// </summary>
		private EntityRef<Pilot> _pilot;

		public PassengerLog() {
			this._pilot = default(EntityRef<Pilot>);
		}

		/// <summary>
		/// Fields are written directly, so no change events fire and the state stays Added; the
		/// Pilot reference is left empty even when pilotId is given.
		/// </summary>
		public PassengerLog(
						System.Int64 passengerId,
						System.Nullable<System.DateTime> flightDate, System.String passengerName, System.Int16 age, System.String gender, System.String mobile, System.String email, System.String amountEarned, System.String city, System.String launchCount, System.Nullable<System.Int16> pilotId  ) {
			this._passengerId = passengerId;
			this._flightDate = flightDate;
			this._passengerName = passengerName;
			this._age = age;
			this._gender = gender;
			this._mobile = mobile;
			this._email = email;
			this._amountEarned = amountEarned;
			this._city = city;
			this._launchCount = launchCount;
			this._pilotId = pilotId;
			this._pilot = default(EntityRef<Pilot>);
		}

		/// <summary>
		/// Builds through the parameterless constructor and writes fields directly, giving the same
		/// result as the full constructor: no events and state Added.
		/// </summary>
		public static PassengerLog CreatePassengerLog(
						System.Int64 passengerId,
						System.Nullable<System.DateTime> flightDate, System.String passengerName, System.Int16 age, System.String gender, System.String mobile, System.String email, System.String amountEarned, System.String city, System.String launchCount, System.Nullable<System.Int16> pilotId ) {
			PassengerLog passengerLog = new PassengerLog();
			passengerLog._passengerId = passengerId;
			passengerLog._flightDate = flightDate;
			passengerLog._passengerName = passengerName;
			passengerLog._age = age;
			passengerLog._gender = gender;
			passengerLog._mobile = mobile;
			passengerLog._email = email;
			passengerLog._amountEarned = amountEarned;
			passengerLog._city = city;
			passengerLog._launchCount = launchCount;
			passengerLog._pilotId = pilotId;
			return passengerLog;
		}
		
		/// <summary>
		/// The key is an identity column; with AutoSync.OnInsert LINQ to SQL reads the generated
		/// value back into _passengerId after an insert, so any value set before insert is not the
		/// stored one.
		/// </summary>
		[DataMember(Order=0)]
		[Column(Name="PassengerId", Storage="_passengerId", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true, CanBeNull=false)]
		public System.Int64 PassengerId {
			get {
				return this._passengerId;
			}
			set {
				// Setting a value equal to the current one is a no-op: no events fire and an
				// Unchanged entity stays Unchanged.
				if ((this._passengerId != value)) {
					this.SendPropertyChanging();
					this._passengerId = value;
					this.SendPropertyChanged("PassengerId");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[DataMember(Order=1)]
		[Column(Name="FlightDate", Storage="_flightDate", DbType="DateTime", IsPrimaryKey=false, CanBeNull=true)]
		public System.Nullable<System.DateTime> FlightDate {
			get {
				return this._flightDate;
			}
			set {
				// Nullable comparison is lifted, so null to null counts as equal and null to a
				// date counts as different.
				if ((this._flightDate != value)) {
					this.SendPropertyChanging();
					this._flightDate = value;
					this.SendPropertyChanged("FlightDate");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		/// <summary>
		/// The validator only reports a violation when Enterprise Library validation is run on the
		/// object; the setter itself accepts strings of any length.
		/// </summary>
		[DataMember(Order=2)]
		[Column(Name="PassengerName", Storage="_passengerName", DbType="VarChar NOT NULL", IsPrimaryKey=false, CanBeNull=false)]
		[StringLengthValidator(0, RangeBoundaryType.Inclusive, 150, RangeBoundaryType.Inclusive, MessageTemplate="Maximum size is 150.")]
		public System.String PassengerName {
			get {
				return this._passengerName;
			}
			set {
				// String != compares contents, not references, so assigning an equal but separate
				// string raises nothing.
				if ((this._passengerName != value)) {
					this.SendPropertyChanging();
					this._passengerName = value;
					this.SendPropertyChanged("PassengerName");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[DataMember(Order=3)]
		[Column(Name="Age", Storage="_age", DbType="SmallInt NOT NULL", IsPrimaryKey=false, CanBeNull=false)]
		public System.Int16 Age {
			get {
				return this._age;
			}
			set {
				if ((this._age != value)) {
					this.SendPropertyChanging();
					this._age = value;
					this.SendPropertyChanged("Age");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[DataMember(Order=4)]
		[Column(Name="Gender", Storage="_gender", DbType="VarChar NOT NULL", IsPrimaryKey=false, CanBeNull=false)]
		[StringLengthValidator(0, RangeBoundaryType.Inclusive, 20, RangeBoundaryType.Inclusive, MessageTemplate="Maximum size is 20.")]
		public System.String Gender {
			get {
				return this._gender;
			}
			set {
				if ((this._gender != value)) {
					this.SendPropertyChanging();
					this._gender = value;
					this.SendPropertyChanged("Gender");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		/// <summary>
		/// Both bounds are 10 and inclusive, so exactly ten characters pass, and the regex then
		/// requires all of them to be digits: "98765" fails on length, "98765abcde" fails on the
		/// pattern.
		/// </summary>
		[DataMember(Order=5)]
		[Column(Name="Mobile", Storage="_mobile", DbType="VarChar", IsPrimaryKey=false, CanBeNull=true)]
		[StringLengthValidator(10, RangeBoundaryType.Inclusive, 10, RangeBoundaryType.Inclusive, MessageTemplate="Mobile number should have atleast 10 characters")]
		[RegexValidator(@"^[0-9]*$", MessageTemplate="Only Numeric values allowed")]
		public System.String Mobile {
			get {
				return this._mobile;
			}
			set {
				if ((this._mobile != value)) { 
					this.SendPropertyChanging();
					this._mobile = value;
					this.SendPropertyChanged("Mobile");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[DataMember(Order=6)]
		[Column(Name="Email", Storage="_email", DbType="VarChar", IsPrimaryKey=false, CanBeNull=true)]
		[RegexValidator(@"^\w+[\w-\.]*\@\w+((-\w+)|(\w*))\.[a-z]{2,3}$", MessageTemplate="Inavalid Email")]
		public System.String Email {
			get {
				return this._email;
			}
			set {
				if ((this._email != value)) {
					this.SendPropertyChanging();
					this._email = value;
					this.SendPropertyChanged("Email");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		/// <summary>
		/// Stored as text, so no numeric range or format is enforced on this value.
		/// </summary>
		[DataMember(Order=7)]
		[Column(Name="AmountEarned", Storage="_amountEarned", DbType="VarChar", IsPrimaryKey=false, CanBeNull=true)]
		public System.String AmountEarned {
			get {
				return this._amountEarned;
			}
			set {
				if ((this._amountEarned != value)) {
					this.SendPropertyChanging();
					this._amountEarned = value;
					this.SendPropertyChanged("AmountEarned");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[DataMember(Order=8)]
		[Column(Name="City", Storage="_city", DbType="VarChar", IsPrimaryKey=false, CanBeNull=true)]
		[StringLengthValidator(0, RangeBoundaryType.Inclusive, 20, RangeBoundaryType.Inclusive, MessageTemplate="Maximum size is 20.")]
		public System.String City {
			get {
				return this._city;
			}
			set {
				if ((this._city != value)) {
					this.SendPropertyChanging();
					this._city = value;
					this.SendPropertyChanged("City");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		/// <summary>
		/// Also kept as text with no validator, so any string is accepted.
		/// </summary>
		[DataMember(Order=9)]
		[Column(Name="LaunchCount", Storage="_launchCount", DbType="VarChar", IsPrimaryKey=false, CanBeNull=true)]
		public System.String LaunchCount {
			get {
				return this._launchCount;
			}
			set {
				if ((this._launchCount != value)) {
					this.SendPropertyChanging();
					this._launchCount = value;
					this.SendPropertyChanged("LaunchCount");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[DataMember(Order=10)]
		[Column(Name="PilotId", Storage="_pilotId", DbType="SmallInt", IsPrimaryKey=false, CanBeNull=true)]
		public System.Nullable<System.Int16> PilotId {
			get {
				return this._pilotId;
			}
			set {
				if ((this._pilotId != value)) {
					// After the association has been loaded or assigned, changing the raw key
					// would contradict the Pilot reference, so the setter throws and the change
					// must go through Pilot.
					if (this._pilot.HasLoadedOrAssignedValue) {
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._pilotId = value;
					this.SendPropertyChanged("PilotId");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		/// <summary>
		/// Joins this entity's PilotId to the Pilot's PilotId; as the foreign-key side, the stored
		/// key is written from the assigned Pilot.
		/// </summary>
		[Association(Name="Association1", Storage="_pilot", ThisKey="PilotId", OtherKey="PilotId", IsForeignKey=true)]
		public Pilot Pilot {
			get {
				return this._pilot.Entity;
			}
			set {
				Pilot previousValue = this._pilot.Entity;
				// The second test lets a first assignment run even when the value matches,
				// including null, so the reference becomes marked as assigned and _pilotId is set
				// to match.
				if (((previousValue != value) 
							|| (this._pilot.HasLoadedOrAssignedValue == false))) {
					this.SendPropertyChanging();
					// The entry is detached from the old pilot's list before being attached to the
					// new one, so it belongs to at most one pilot's list through this setter.
					if ((previousValue != null)) {
						this._pilot.Entity = null;
						previousValue.PassengerLogList.Remove(this);
					}
					this._pilot.Entity = value;
					if ((value != null)) {
						value.PassengerLogList.Add(this);
						// The key is written to the field directly, so no PilotId notification
						// fires and the throwing check in PilotId is bypassed; this setter never
						// changes _entityState either.
						this._pilotId = value.PilotId;
					}
					else {
						this._pilotId = default(Nullable<System.Int16>);
					}
					this.SendPropertyChanged("Pilot");
				}
			}
		}
		
		/// <summary>
		/// Makes a shallow copy: strings and the Pilot reference are shared, state, suspend flag
		/// and tag are carried over, but event subscribers are not, and the copy is not added to
		/// the pilot's PassengerLogList.
		/// </summary>
		public PassengerLog Copy() {
			
			PassengerLog passengerLog = new PassengerLog();
			passengerLog._passengerId = this._passengerId; 
			passengerLog._flightDate = this._flightDate; 
			passengerLog._passengerName = this._passengerName; 
			passengerLog._age = this._age; 
			passengerLog._gender = this._gender; 
			passengerLog._mobile = this._mobile; 
			passengerLog._email = this._email; 
			passengerLog._amountEarned = this._amountEarned; 
			passengerLog._city = this._city; 
			passengerLog._launchCount = this._launchCount; 
			passengerLog._pilotId = this._pilotId; 
			passengerLog._pilot = this._pilot; 
			passengerLog._entityState = _entityState;
			passengerLog._suspendEntityEvents = _suspendEntityEvents;
			passengerLog._tag = _tag;
			
			return passengerLog;
		}
		
		/// <summary>
		/// Returns the Copy result typed as object.
		/// </summary>
		public object Clone() {
			
			return this.Copy();
			
		}
		
		/// <summary>
		/// Compares only the mapped column fields; Pilot, state and tag are ignored. This is an
		/// overload, so code calling Equals(object) still gets reference equality, and a null
		/// argument throws NullReferenceException on the first field access.
		/// </summary>
		public bool Equals(PassengerLog obj) {

			if (!(obj._passengerId == this._passengerId)) return false; 
			if (!(obj._flightDate == this._flightDate)) return false; 
			if (!(obj._passengerName == this._passengerName)) return false; 
			if (!(obj._age == this._age)) return false; 
			if (!(obj._gender == this._gender)) return false; 
			if (!(obj._mobile == this._mobile)) return false; 
			if (!(obj._email == this._email)) return false; 
			if (!(obj._amountEarned == this._amountEarned)) return false; 
			if (!(obj._city == this._city)) return false; 
			if (!(obj._launchCount == this._launchCount)) return false; 
			if (!(obj._pilotId == this._pilotId)) return false; 
			
			return true;
		}
		
		/// <summary>
		/// Emits one tag-wrapped line per field; value-type fields always appear, while null
		/// strings are left out entirely.
		/// </summary>
		public override string ToString() {

			StringBuilder passengerLog = new StringBuilder();

			passengerLog.AppendFormat("<PassengerId>{0}</PassengerId>{1}", this._passengerId.ToString(), Environment.NewLine); 
			// A FlightDate with no value prints as an empty element, because ToString on an empty
			// Nullable returns an empty string.
			passengerLog.AppendFormat("<FlightDate>{0}</FlightDate>{1}", this._flightDate.ToString(), Environment.NewLine); 
			if (_passengerName != null) passengerLog.AppendFormat("<PassengerName>{0}</PassengerName>{1}", this._passengerName.ToString(), Environment.NewLine); 
			passengerLog.AppendFormat("<Age>{0}</Age>{1}", this._age.ToString(), Environment.NewLine); 
			if (_gender != null) passengerLog.AppendFormat("<Gender>{0}</Gender>{1}", this._gender.ToString(), Environment.NewLine); 
			if (_mobile != null) passengerLog.AppendFormat("<Mobile>{0}</Mobile>{1}", this._mobile.ToString(), Environment.NewLine); 
			if (_email != null) passengerLog.AppendFormat("<Email>{0}</Email>{1}", this._email.ToString(), Environment.NewLine); 
			if (_amountEarned != null) passengerLog.AppendFormat("<AmountEarned>{0}</AmountEarned>{1}", this._amountEarned.ToString(), Environment.NewLine); 
			if (_city != null) passengerLog.AppendFormat("<City>{0}</City>{1}", this._city.ToString(), Environment.NewLine); 
			if (_launchCount != null) passengerLog.AppendFormat("<LaunchCount>{0}</LaunchCount>{1}", this._launchCount.ToString(), Environment.NewLine); 
			// PilotId likewise prints as an empty element when null.
			passengerLog.AppendFormat("<PilotId>{0}</PilotId>{1}", this._pilotId.ToString(), Environment.NewLine); 
						
			return passengerLog.ToString();
		}		
	}
}
