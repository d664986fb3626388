/*
 * Maps three LINQ to SQL tables: Recht with its name and the bit flags lesen, schreiben and
 * löschen, the link record BezBenutzerGruppe holding user and group ids, and Benutzergruppe with
 * its name. Each column setter skips equal values, raises changing and changed notifications and
 * moves the entity state from Unchanged to Changed. Single references (EntityRef) and collections
 * (EntitySet) are kept in step from both sides: a reference setter removes itself from the old
 * record's set, adds itself to the new one and copies that record's key into its own idx, while
 * set callbacks assign the reference back. In Recht and Benutzergruppe, idx is both the primary
 * key and the foreign key of those references, so it cannot change once a reference is loaded or
 * assigned, and columns must be set before references. Each class also offers Copy/Clone, a
 * column-wise Equals and a tag-style ToString.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Serialization;
using System.Text;

namespace Entities

{	
	//Entity for Table 'Recht'
	[Table(Name="Recht")]
	public class Recht : EntityBase, ICloneable
	{
		#region Variables
		
		/// <summary>
		/// Primary key, and also the key both references below join on, so the reference setters
		/// write this field directly.
		/// </summary>
		private Guid _idx;
		private string _Bezeichnung;
		private bool _lesen;
		private bool _schreiben;
		private bool _löschen;
		
		/// <summary>
		/// Unloaded by default; the idx setter refuses any change once either of these holds a
		/// loaded or assigned entity.
		/// </summary>
		private EntityRef<BezBenutzerRecht> _BenutzerRecht;
		private EntityRef<BezGruppeRecht> _BezGruppeRecht;
		
		#endregion Variables
		
		#region Parameterless Constructor

		/// <summary>
		/// Leaves both references unassigned so that idx can still be set freely, as CreateRecht
		/// does right after construction.
		/// </summary>
		public Recht()
		{
			
			_BenutzerRecht = default(EntityRef<BezBenutzerRecht>);
			_BezGruppeRecht = default(EntityRef<BezGruppeRecht>);
		}

		#endregion Parameterless Constructor
		
		#region Parameterized Constructor
		
		/// <summary>
		/// Goes through the property setters, so each value that differs from the field default
		/// raises notifications and can mark the entity Changed.
		/// </summary>
		public Recht(Guid idx, string  bezeichnung, bool lesen, bool schreiben, bool löschen)
		{
			this.idx = idx;
			this.Bezeichnung = bezeichnung;
			this.lesen = lesen;
			this.schreiben = schreiben;
			this.löschen = löschen;
			_BenutzerRecht = default(EntityRef<BezBenutzerRecht>);
			_BezGruppeRecht = default(EntityRef<BezGruppeRecht>);
		}
		
		#endregion Parameterized Constructor
		
		#region Parameterized Factory Method
		
		public static Recht CreateRecht(Guid idx, string  bezeichnung, bool lesen, bool schreiben, bool löschen)
		{
			Recht _Recht = new Recht();
			_Recht.idx = idx;
			_Recht.Bezeichnung = bezeichnung;
			_Recht.lesen = lesen;
			_Recht.schreiben = schreiben;
			_Recht.löschen = löschen;
			return _Recht;
		}
		
		#endregion Parameterized Factory Method

		#region Properties
		
		/// <summary>
		/// Storage names the field LINQ to SQL fills when loading rows, so loaded values bypass
		/// this setter and raise no notifications.
		/// </summary>
		[Column(Name="idx", Storage="_idx", DbType="UniqueIdentifier NOT NULL" , IsPrimaryKey=true, CanBeNull=false)]
		public Guid idx
		{
			get
			{
				return this._idx;
			}
			set
			{
				if (this._idx != value)
				{
					// idx is the foreign key of both references; changing it under an assigned
					// reference would leave key and referenced record disagreeing, so the change
					// throws instead.
					if (this._BenutzerRecht.HasLoadedOrAssignedValue)
					{
					    throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					if (this._BezGruppeRecht.HasLoadedOrAssignedValue)
					{
					    throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._idx = value;
					SendPropertyChanged("idx");
					// Only Unchanged becomes Changed; any other state is left as it is.
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[Column(Name="Bezeichnung", Storage="_Bezeichnung", DbType="VarChar NOT NULL" , IsPrimaryKey=false, CanBeNull=false)]
		public string  Bezeichnung
		{
			get
			{
				return this._Bezeichnung;
			}
			set
			{
				// String != compares by value, so assigning an equal string raises nothing.
				if (this._Bezeichnung != value)
				{
					this.SendPropertyChanging();
					this._Bezeichnung = value;
					SendPropertyChanged("Bezeichnung");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[Column(Name="lesen", Storage="_lesen", DbType="Bit NOT NULL" , IsPrimaryKey=false, CanBeNull=false)]
		public bool  lesen
		{
			get
			{
				return this._lesen;
			}
			set
			{
				if (this._lesen != value)
				{
					this.SendPropertyChanging();
					this._lesen = value;
					SendPropertyChanged("lesen");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[Column(Name="schreiben", Storage="_schreiben", DbType="Bit NOT NULL" , IsPrimaryKey=false, CanBeNull=false)]
		public bool  schreiben
		{
			get
			{
				return this._schreiben;
			}
			set
			{
				if (this._schreiben != value)
				{
					this.SendPropertyChanging();
					this._schreiben = value;
					SendPropertyChanged("schreiben");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[Column(Name="löschen", Storage="_löschen", DbType="Bit NOT NULL" , IsPrimaryKey=false, CanBeNull=false)]
		public bool  löschen
		{
			get
			{
				return this._löschen;
			}
			set
			{
				if (this._löschen != value)
				{
					this.SendPropertyChanging();
					this._löschen = value;
					SendPropertyChanged("löschen");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}



		/// <summary>
		/// IsForeignKey with ThisKey idx: this record's primary key doubles as the value matched
		/// against the related record's RechtId.
		/// </summary>
		[Association(Name="Association1", Storage="_BenutzerRecht", ThisKey="idx", OtherKey="RechtId", IsForeignKey=true)]
		public  BezBenutzerRecht BenutzerRecht
		{
			get
			{
				return this._BenutzerRecht.Entity;
			}
			set
			{
				BezBenutzerRecht previousValue = this._BenutzerRecht.Entity;
				// Runs on a real change or when the reference was never loaded or assigned, so the
				// first assignment goes through even when both values are null.
				if (((previousValue != value) 
							|| (_BenutzerRecht.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means that if the set's remove
						// callback assigns null back, old and new values are both null and the
						// reference counts as assigned, so that nested call does nothing.
						_BenutzerRecht.Entity = null;
						previousValue.Rechts.Remove(this);
					}
					// Assigned before Add for the same reason: a nested assignment from the set's
					// add callback finds the same value already in place.
					this._BenutzerRecht.Entity = value;
					if ((value != null))
					{
						value.Rechts.Add(this);
						// Writes the field directly, bypassing the idx setter and its exception,
						// so no idx notification fires and the entity state stays as it is.
						// Example: a related record with RechtId G leaves this record's idx equal
						// to G.
						this._idx = value.RechtId;
					}
					else
					{
						// Removing the reference resets idx to Guid.Empty.
						this._idx = default(Guid);
					}
					SendPropertyChanged("BenutzerRecht");
				}
			}
		}

		/// <summary>
		/// Same pattern as BenutzerRecht; both references write the same _idx, so whichever is
		/// assigned last decides it.
		/// </summary>
		[Association(Name="Association2", Storage="_BezGruppeRecht", ThisKey="idx", OtherKey="RechtId", IsForeignKey=true)]
		public  BezGruppeRecht BezGruppeRecht
		{
			get
			{
				return this._BezGruppeRecht.Entity;
			}
			set
			{
				BezGruppeRecht previousValue = this._BezGruppeRecht.Entity;
				if (((previousValue != value) 
							|| (_BezGruppeRecht.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						_BezGruppeRecht.Entity = null;
						previousValue.Rechts.Remove(this);
					}
					this._BezGruppeRecht.Entity = value;
					if ((value != null))
					{
						value.Rechts.Add(this);
						this._idx = value.RechtId;
					}
					else
					{
						this._idx = default(Guid);
					}
					SendPropertyChanged("BezGruppeRecht");
				}
			}
		}

		#endregion Properties
		
		#region ICloneable Members
		
		/// <summary>
		/// Columns are copied before references because, once a reference is assigned, the idx
		/// setter throws on any differing value. Assigning the references also adds the copy to the
		/// related records' Rechts sets next to the original and sets the copy's idx to their
		/// RechtId.
		/// </summary>
		public Recht Copy()
		{
			Recht _Recht = new Recht();
			_Recht.idx = this.idx;
			_Recht.Bezeichnung = this.Bezeichnung;
			_Recht.lesen = this.lesen;
			_Recht.schreiben = this.schreiben;
			_Recht.löschen = this.löschen;
			if (this.BenutzerRecht != null) _Recht.BenutzerRecht = this.BenutzerRecht;
			if (this.BezGruppeRecht != null) _Recht.BezGruppeRecht = this.BezGruppeRecht;
			return _Recht;
		}
		
		
		/// <summary>
		/// Returns the same result as Copy, typed as object for ICloneable.
		/// </summary>
		public object Clone()
		{
			return this.Copy();
		}

		#endregion ICloneable Members

		#region IEquatable<T> Members
		
		/// <summary>
		/// Compares the five column values only, not the references; strings are compared by value.
		/// </summary>
		public bool Equals(Recht obj)
		{
			if(obj.idx != this.idx) return false;
			if(obj.Bezeichnung != this.Bezeichnung) return false;
			if(obj.lesen != this.lesen) return false;
			if(obj.schreiben != this.schreiben) return false;
			if(obj.löschen != this.löschen) return false;
			return true;
		}

		#endregion IEquatable<T> Members
		
		#region ToString

		/// <summary>
		/// Writes one tag-style line per column, each ending in Environment.NewLine; Bezeichnung is
		/// left out when null and booleans print as True or False, so lesen set gives
		/// &lt;lesen&gt;True&lt;/lesen&gt;.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("<idx>{0}</idx>{1}", this.idx.ToString(), Environment.NewLine);
			if(this.Bezeichnung != null)
			   builder.AppendFormat("<Bezeichnung>{0}</Bezeichnung>{1}", this.Bezeichnung.ToString(), Environment.NewLine);
			builder.AppendFormat("<lesen>{0}</lesen>{1}", this.lesen.ToString(), Environment.NewLine);
			builder.AppendFormat("<schreiben>{0}</schreiben>{1}", this.schreiben.ToString(), Environment.NewLine);
			builder.AppendFormat("<löschen>{0}</löschen>{1}", this.löschen.ToString(), Environment.NewLine);
			return builder.ToString();	

		}
		
		#endregion ToString
		
	} //end of Recht



	//Entity for Table 'BezBenutzerGruppe'
	[Table(Name="BezBenutzerGruppe")]
	public class BezBenutzerGruppe : EntityBase, ICloneable
	{
		#region Variables
		
		private Guid _idx;
		private Guid _BenutzerId;
		private Guid _BenutzergruppeId;
		
		/// <summary>
		/// Records whose idx matches BenutzerId and BenutzergruppeId respectively; every add or
		/// remove through these sets runs the matching attach or detach method below.
		/// </summary>
		private EntitySet<Benutzer> _Benutzers;
		private EntitySet<Benutzergruppe> _Benutzergruppes;
		
		#endregion Variables
		
		#region Parameterless Constructor

		/// <summary>
		/// The sets get attach and detach callbacks so that adding a member points its reference at
		/// this record and removing one clears it.
		/// </summary>
		public BezBenutzerGruppe()
		{
			
			_Benutzers = new EntitySet<Benutzer>(new Action<Benutzer>(this.attach_Benutzers), new Action<Benutzer>(this.detach_Benutzers));
			_Benutzergruppes = new EntitySet<Benutzergruppe>(new Action<Benutzergruppe>(this.attach_Benutzergruppes), new Action<Benutzergruppe>(this.detach_Benutzergruppes));
		}

		#endregion Parameterless Constructor
		
		#region Parameterized Constructor
		
		/// <summary>
		/// The column setters don't touch the sets, so they can run before the sets are created.
		/// </summary>
		public BezBenutzerGruppe(Guid idx, Guid benutzerid, Guid benutzergruppeid)
		{
			this.idx = idx;
			this.BenutzerId = benutzerid;
			this.BenutzergruppeId = benutzergruppeid;
			_Benutzers = new EntitySet<Benutzer>(new Action<Benutzer>(this.attach_Benutzers), new Action<Benutzer>(this.detach_Benutzers));
			_Benutzergruppes = new EntitySet<Benutzergruppe>(new Action<Benutzergruppe>(this.attach_Benutzergruppes), new Action<Benutzergruppe>(this.detach_Benutzergruppes));
		}
		
		#endregion Parameterized Constructor
		
		#region Parameterized Factory Method
		
		public static BezBenutzerGruppe CreateBezBenutzerGruppe(Guid idx, Guid benutzerid, Guid benutzergruppeid)
		{
			BezBenutzerGruppe _BezBenutzerGruppe = new BezBenutzerGruppe();
			_BezBenutzerGruppe.idx = idx;
			_BezBenutzerGruppe.BenutzerId = benutzerid;
			_BezBenutzerGruppe.BenutzergruppeId = benutzergruppeid;
			return _BezBenutzerGruppe;
		}
		
		#endregion Parameterized Factory Method

		#region Properties
		
		/// <summary>
		/// Unlike the keys in the other two classes, this idx has no reference guard and can be
		/// changed at any time.
		/// </summary>
		[Column(Name="idx", Storage="_idx", DbType="UniqueIdentifier NOT NULL" , IsPrimaryKey=true, CanBeNull=false)]
		public Guid idx
		{
			get
			{
				return this._idx;
			}
			set
			{
				if (this._idx != value)
				{
					this.SendPropertyChanging();
					this._idx = value;
					SendPropertyChanged("idx");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		/// <summary>
		/// Matched against Benutzer.idx by the Benutzers association.
		/// </summary>
		[Column(Name="BenutzerId", Storage="_BenutzerId", DbType="UniqueIdentifier NOT NULL" , IsPrimaryKey=false, CanBeNull=false)]
		public Guid BenutzerId
		{
			get
			{
				return this._BenutzerId;
			}
			set
			{
				if (this._BenutzerId != value)
				{
					this.SendPropertyChanging();
					this._BenutzerId = value;
					SendPropertyChanged("BenutzerId");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		/// <summary>
		/// Matched against Benutzergruppe.idx; a Benutzergruppe assigned to this record copies this
		/// value into its own idx.
		/// </summary>
		[Column(Name="BenutzergruppeId", Storage="_BenutzergruppeId", DbType="UniqueIdentifier NOT NULL" , IsPrimaryKey=false, CanBeNull=false)]
		public Guid BenutzergruppeId
		{
			get
			{
				return this._BenutzergruppeId;
			}
			set
			{
				if (this._BenutzergruppeId != value)
				{
					this.SendPropertyChanging();
					this._BenutzergruppeId = value;
					SendPropertyChanged("BenutzergruppeId");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}



		[Association(Name="Association1", Storage="_Benutzers", ThisKey="BenutzerId", OtherKey="idx")]
		public  EntitySet<Benutzer> Benutzers
		{
			get
			{
				return this._Benutzers;
			}
			set
			{
				// Assign replaces the contents of the existing set with those of value, so detach
				// and attach run for removed and added members while the set instance itself is
				// kept.
				this._Benutzers.Assign(value);
			}
		}

		[Association(Name="Association2", Storage="_Benutzergruppes", ThisKey="BenutzergruppeId", OtherKey="idx")]
		public  EntitySet<Benutzergruppe> Benutzergruppes
		{
			get
			{
				return this._Benutzergruppes;
			}
			set
			{
				this._Benutzergruppes.Assign(value);
			}
		}

		#endregion Properties
		
		#region ICloneable Members
		
		/// <summary>
		/// The sets the constructor creates for the fresh instance are replaced further down.
		/// </summary>
		public BezBenutzerGruppe Copy()
		{
			BezBenutzerGruppe _BezBenutzerGruppe = new BezBenutzerGruppe();
			_BezBenutzerGruppe.idx = this.idx;
			_BezBenutzerGruppe.BenutzerId = this.BenutzerId;
			_BezBenutzerGruppe.BenutzergruppeId = this.BenutzergruppeId;
			// The copy shares this record's sets rather than taking their members over, so the
			// members stay in this record's sets and keep pointing at it.
			_BezBenutzerGruppe._Benutzers = this._Benutzers;
			_BezBenutzerGruppe._Benutzergruppes = this._Benutzergruppes;
			return _BezBenutzerGruppe;
		}
		
		
		public object Clone()
		{
			return this.Copy();
		}

		#endregion ICloneable Members
		
		#region Attach/Dettach EntitySet Methods

		/// <summary>
		/// Runs when a member is added to _Benutzers and points the member back at this record.
		/// </summary>
		private void attach_Benutzers(Benutzer entity)
		{
			this.SendPropertyChanging();
			entity.BezBenutzerGruppe = this;
		}

		/// <summary>
		/// Runs when a member is removed from _Benutzers and clears the member's reference to this
		/// record.
		/// </summary>
		private void detach_Benutzers(Benutzer entity)
		{
			this.SendPropertyChanging();
			entity.BezBenutzerGruppe = null;
		}

		/// <summary>
		/// Assigning this record to a Benutzergruppe runs its setter, which sets that group's idx
		/// to this record's BenutzergruppeId.
		/// </summary>
		private void attach_Benutzergruppes(Benutzergruppe entity)
		{
			this.SendPropertyChanging();
			entity.BezBenutzerGruppe = this;
		}

		/// <summary>
		/// Clearing the reference runs the Benutzergruppe setter, which resets that group's idx to
		/// Guid.Empty.
		/// </summary>
		private void detach_Benutzergruppes(Benutzergruppe entity)
		{
			this.SendPropertyChanging();
			entity.BezBenutzerGruppe = null;
		}

		#endregion Attach/Dettach EntitySet Methods

		#region IEquatable<T> Members
		
		/// <summary>
		/// Compares the three key columns only; the sets are not compared.
		/// </summary>
		public bool Equals(BezBenutzerGruppe obj)
		{
			if(obj.idx != this.idx) return false;
			if(obj.BenutzerId != this.BenutzerId) return false;
			if(obj.BenutzergruppeId != this.BenutzergruppeId) return false;
			return true;
		}

		#endregion IEquatable<T> Members
		
		#region ToString

		/// <summary>
		/// All three values are Guids and cannot be null, so every line is written.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("<idx>{0}</idx>{1}", this.idx.ToString(), Environment.NewLine);
			builder.AppendFormat("<BenutzerId>{0}</BenutzerId>{1}", this.BenutzerId.ToString(), Environment.NewLine);
			builder.AppendFormat("<BenutzergruppeId>{0}</BenutzergruppeId>{1}", this.BenutzergruppeId.ToString(), Environment.NewLine);
			return builder.ToString();	

		}
		
		#endregion ToString
		
	} //end of BezBenutzerGruppe



	//Entity for Table 'Benutzergruppe'
	[Table(Name="Benutzergruppe")]
	public class Benutzergruppe : EntityBase, ICloneable
	{
		#region Variables
		
		private Guid _idx;
		private string _Bezeichnung;
		
		/// <summary>
		/// Both references join this record's idx against the other side's BenutzergruppeId, so idx
		/// is frozen once either is loaded or assigned.
		/// </summary>
		private EntityRef<BezBenutzerGruppe> _BezBenutzerGruppe;
		private EntityRef<BezGruppeRecht> _BezGruppeRecht;
		
		#endregion Variables
		
		#region Parameterless Constructor

		public Benutzergruppe()
		{
			
			_BezBenutzerGruppe = default(EntityRef<BezBenutzerGruppe>);
			_BezGruppeRecht = default(EntityRef<BezGruppeRecht>);
		}

		#endregion Parameterless Constructor
		
		#region Parameterized Constructor
		
		public Benutzergruppe(Guid idx, string  bezeichnung)
		{
			this.idx = idx;
			this.Bezeichnung = bezeichnung;
			_BezBenutzerGruppe = default(EntityRef<BezBenutzerGruppe>);
			_BezGruppeRecht = default(EntityRef<BezGruppeRecht>);
		}
		
		#endregion Parameterized Constructor
		
		#region Parameterized Factory Method
		
		public static Benutzergruppe CreateBenutzergruppe(Guid idx, string  bezeichnung)
		{
			Benutzergruppe _Benutzergruppe = new Benutzergruppe();
			_Benutzergruppe.idx = idx;
			_Benutzergruppe.Bezeichnung = bezeichnung;
			return _Benutzergruppe;
		}
		
		#endregion Parameterized Factory Method

		#region Properties
		
		[Column(Name="idx", Storage="_idx", DbType="UniqueIdentifier NOT NULL" , IsPrimaryKey=true, CanBeNull=false)]
		public Guid idx
		{
			get
			{
				return this._idx;
			}
			set
			{
				if (this._idx != value)
				{
					if (this._BezBenutzerGruppe.HasLoadedOrAssignedValue)
					{
					    throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					if (this._BezGruppeRecht.HasLoadedOrAssignedValue)
					{
					    throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._idx = value;
					SendPropertyChanged("idx");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[Column(Name="Bezeichnung", Storage="_Bezeichnung", DbType="VarChar NOT NULL" , IsPrimaryKey=false, CanBeNull=false)]
		public string  Bezeichnung
		{
			get
			{
				return this._Bezeichnung;
			}
			set
			{
				if (this._Bezeichnung != value)
				{
					this.SendPropertyChanging();
					this._Bezeichnung = value;
					SendPropertyChanged("Bezeichnung");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}



		/// <summary>
		/// The name Association2 pairs this reference with BezBenutzerGruppe.Benutzergruppes, whose
		/// attach and detach callbacks assign this property.
		/// </summary>
		[Association(Name="Association2", Storage="_BezBenutzerGruppe", ThisKey="idx", OtherKey="BenutzergruppeId", IsForeignKey=true)]
		public  BezBenutzerGruppe BezBenutzerGruppe
		{
			get
			{
				return this._BezBenutzerGruppe.Entity;
			}
			set
			{
				BezBenutzerGruppe previousValue = this._BezBenutzerGruppe.Entity;
				if (((previousValue != value) 
							|| (_BezBenutzerGruppe.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						_BezBenutzerGruppe.Entity = null;
						// Remove runs detach_Benutzergruppes, which assigns null back; because the
						// reference was cleared just before, that nested call changes nothing.
						previousValue.Benutzergruppes.Remove(this);
					}
					this._BezBenutzerGruppe.Entity = value;
					if ((value != null))
					{
						// Add runs attach_Benutzergruppes, which assigns this same value back; the
						// reference already holds it, so the nested call returns at once. Example:
						// a link record with BenutzergruppeId G leaves idx equal to G.
						value.Benutzergruppes.Add(this);
						this._idx = value.BenutzergruppeId;
					}
					else
					{
						this._idx = default(Guid);
					}
					SendPropertyChanged("BezBenutzerGruppe");
				}
			}
		}

		/// <summary>
		/// Same pattern for the group-rights link; it writes the same _idx, so the reference
		/// assigned last decides the key.
		/// </summary>
		[Association(Name="Association1", Storage="_BezGruppeRecht", ThisKey="idx", OtherKey="BenutzergruppeId", IsForeignKey=true)]
		public  BezGruppeRecht BezGruppeRecht
		{
			get
			{
				return this._BezGruppeRecht.Entity;
			}
			set
			{
				BezGruppeRecht previousValue = this._BezGruppeRecht.Entity;
				if (((previousValue != value) 
							|| (_BezGruppeRecht.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						_BezGruppeRecht.Entity = null;
						previousValue.Benutzergruppes.Remove(this);
					}
					this._BezGruppeRecht.Entity = value;
					if ((value != null))
					{
						value.Benutzergruppes.Add(this);
						this._idx = value.BenutzergruppeId;
					}
					else
					{
						this._idx = default(Guid);
					}
					SendPropertyChanged("BezGruppeRecht");
				}
			}
		}

		#endregion Properties
		
		#region ICloneable Members
		
		/// <summary>
		/// Each reference present on this record, once assigned on the copy, overwrites the copied
		/// idx with its BenutzergruppeId and adds the copy to its Benutzergruppes set next to the
		/// original.
		/// </summary>
		public Benutzergruppe Copy()
		{
			Benutzergruppe _Benutzergruppe = new Benutzergruppe();
			_Benutzergruppe.idx = this.idx;
			_Benutzergruppe.Bezeichnung = this.Bezeichnung;
			if (this.BezBenutzerGruppe != null) _Benutzergruppe.BezBenutzerGruppe = this.BezBenutzerGruppe;
			if (this.BezGruppeRecht != null) _Benutzergruppe.BezGruppeRecht = this.BezGruppeRecht;
			return _Benutzergruppe;
		}
		
		
		public object Clone()
		{
			return this.Copy();
		}

		#endregion ICloneable Members

		#region IEquatable<T> Members
		
		/// <summary>
		/// Compares idx and Bezeichnung only, not the references.
		/// </summary>
		public bool Equals(Benutzergruppe obj)
		{
			if(obj.idx != this.idx) return false;
			if(obj.Bezeichnung != this.Bezeichnung) return false;
			return true;
		}

		#endregion IEquatable<T> Members
		
		#region ToString

		/// <summary>
		/// Uses the same tag format as the other classes; Bezeichnung is omitted when null.
		/// </summary>
		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			builder.AppendFormat("<idx>{0}</idx>{1}", this.idx.ToString(), Environment.NewLine);
			if(this.Bezeichnung != null)
			   builder.AppendFormat("<Bezeichnung>{0}</Bezeichnung>{1}", this.Bezeichnung.ToString(), Environment.NewLine);
			return builder.ToString();	

		}
		
		#endregion ToString
		
	} //end of Benutzergruppe
} //end of namespace
