/*
 * Maps a row of the Benutzer table to an object for LINQ to SQL, with the columns idx (the primary
 * key), PersNr, Name, Vorname, Login and Password, and two foreign-key associations keyed on idx.
 * Each column setter ignores an equal value. Otherwise it raises the base class's changing and
 * changed notifications around the write, then moves the entity from Unchanged to Changed. The
 * association setters keep both sides linked by moving this object between the related entities'
 * Benutzers collections, and they copy the related BenutzerId into idx.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Text;

namespace Entities
{
	[Table(Name="Benutzer")]
	public class Benutzer: EntityBase, ICloneable
	{
        
		/// <summary>
		/// This is the primary key. The association setters also overwrite it directly with the
		/// related entity's BenutzerId, or with Guid.Empty when they are set to null.
		/// </summary>
		private System.Guid _idx;
		
		private string _PersNr;
		
		private string _Name;
		
		private string _Vorname;
		
		private string _Login;
		
		private string _Password;
		
		/// <summary>
		/// Once either reference has a loaded or assigned value, the idx setter refuses to change
		/// the key.
		/// </summary>
		private EntityRef<BezBenutzerRecht> _BenutzerRecht;
		
		private EntityRef<BezBenutzerGruppe> _BezBenutzerGruppe;

		/// <summary>
		/// EntityState stays at Added from the base initializer, and both references start empty so
		/// idx can still be set.
		/// </summary>
		public Benutzer()
		{
			_BenutzerRecht = default(EntityRef<BezBenutzerRecht>);
			_BezBenutzerGruppe = default(EntityRef<BezBenutzerGruppe>);
		}

		/// <summary>
		/// Values go through the property setters, so a change raises notifications. Because the
		/// state starts as Added, the Unchanged-to-Changed step never applies here.
		/// </summary>
		public Benutzer(System.Guid idx, string persnr, string name, string vorname, string login, string password)
		{
			this.idx = idx;
			this.PersNr = persnr;
			this.Name = name;
			this.Vorname = vorname;
			this.Login = login;
			this.Password = password;
			_BenutzerRecht = default(EntityRef<BezBenutzerRecht>);
			_BezBenutzerGruppe = default(EntityRef<BezBenutzerGruppe>);
		}

		/// <summary>
		/// Gives the same result as the six-argument constructor, but builds it through the
		/// parameterless one.
		/// </summary>
		public static Benutzer CreateBenutzer(System.Guid idx, string persnr, string name, string vorname, string login, string password)
		{
			Benutzer benutzer = new Benutzer();
			benutzer.idx = idx;
			benutzer.PersNr = persnr;
			benutzer.Name = name;
			benutzer.Vorname = vorname;
			benutzer.Login = login;
			benutzer.Password = password;
			return benutzer;
		}

		/// <summary>
		/// Any change to the key throws ForeignKeyReferenceAlreadyHasValueException once either
		/// association has a value, because idx is the ThisKey of both associations.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="idx", Storage="_idx", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
		public System.Guid idx
		{
			get
			{
				return this._idx;
			}
			set
			{
				if ((this._idx != value))
				{
					if (this._BenutzerRecht.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					if (this._BezBenutzerGruppe.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._idx = value;
					this.SendPropertyChanged("idx");
					// Only Unchanged becomes Changed; an entity in the Added state stays Added.
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PersNr", Storage="_PersNr", DbType="VarChar NOT NULL", IsPrimaryKey=false, CanBeNull=false)]
		public string PersNr
		{
			get
			{
				return this._PersNr;
			}
			set
			{
				// String != compares by value, so assigning an equal string raises no events and
				// leaves EntityState alone.
				if ((this._PersNr != value))
				{
					this.SendPropertyChanging();
					this._PersNr = value;
					this.SendPropertyChanged("PersNr");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Name", Storage="_Name", DbType="VarChar NOT NULL", IsPrimaryKey=false, CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		/// <summary>
		/// This is the only nullable column, so null is accepted here and is simply omitted by
		/// ToString.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Vorname", Storage="_Vorname", DbType="VarChar", IsPrimaryKey=false, CanBeNull=true)]
		public string Vorname
		{
			get
			{
				return this._Vorname;
			}
			set
			{
				if ((this._Vorname != value))
				{
					this.SendPropertyChanging();
					this._Vorname = value;
					this.SendPropertyChanged("Vorname");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Login", Storage="_Login", DbType="VarChar NOT NULL", IsPrimaryKey=false, CanBeNull=false)]
		public string Login
		{
			get
			{
				return this._Login;
			}
			set
			{
				if ((this._Login != value))
				{
					this.SendPropertyChanging();
					this._Login = value;
					this.SendPropertyChanged("Login");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Password", Storage="_Password", DbType="VarChar NOT NULL", IsPrimaryKey=false, CanBeNull=false)]
		public string Password
		{
			get
			{
				return this._Password;
			}
			set
			{
				if ((this._Password != value))
				{
					this.SendPropertyChanging();
					this._Password = value;
					this.SendPropertyChanged("Password");
					if (_entityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				}
			}
		}

		/// <summary>
		/// Assigning a new value detaches this object from the previous BezBenutzerRecht and
		/// attaches it to the new one.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Association2", Storage="_BenutzerRecht", ThisKey="idx", OtherKey="BenutzerId", IsForeignKey=true)]
		public BezBenutzerRecht BenutzerRecht
		{
			get
			{
				return this._BenutzerRecht.Entity;
			}
			set
			{
				BezBenutzerRecht previousValue = this._BenutzerRecht.Entity;
				// The body also runs for an unchanged value when nothing was loaded or assigned
				// yet, so even a first assignment of null marks the reference as assigned.
				if (((previousValue != value) 
							|| (this._BenutzerRecht.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears the reference first, then removes this object from the old
						// entity's Benutzers.
						this._BenutzerRecht.Entity = null;
						previousValue.Benutzers.Remove(this);
					}
					this._BenutzerRecht.Entity = value;
					if ((value != null))
					{
						value.Benutzers.Add(this);
						// Writes the field directly, so idx raises no change notification and
						// EntityState is not touched. For example, assigning a BezBenutzerRecht
						// whose BenutzerId is G makes idx equal G.
						this._idx = value.BenutzerId;
					}
					else
					{
						this._idx = default(System.Guid);
					}
					this.SendPropertyChanged("BenutzerRecht");
				}
			}
		}

		/// <summary>
		/// Works like BenutzerRecht, in the same detach and attach order. Both associations write
		/// the same idx field, so the association assigned last decides the key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Association1", Storage="_BezBenutzerGruppe", ThisKey="idx", OtherKey="BenutzerId", IsForeignKey=true)]
		public BezBenutzerGruppe BezBenutzerGruppe
		{
			get
			{
				return this._BezBenutzerGruppe.Entity;
			}
			set
			{
				BezBenutzerGruppe previousValue = this._BezBenutzerGruppe.Entity;
				if (((previousValue != value) 
							|| (this._BezBenutzerGruppe.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._BezBenutzerGruppe.Entity = null;
						previousValue.Benutzers.Remove(this);
					}
					this._BezBenutzerGruppe.Entity = value;
					if ((value != null))
					{
						value.Benutzers.Add(this);
						this._idx = value.BenutzerId;
					}
					else
					{
						this._idx = default(System.Guid);
					}
					this.SendPropertyChanged("BezBenutzerGruppe");
				}
			}
		}

		/// <summary>
		/// Builds a new entity with the same column values. idx is set before the associations
		/// because the idx setter throws once a reference is assigned. Assigning a reference also
		/// adds the copy to the related entity's Benutzers and sets the copy's idx to that entity's
		/// BenutzerId. The copy starts as Added, whatever this entity's state is.
		/// </summary>
		public Benutzer Copy()
		{
			Benutzer c = new Benutzer();
			c.idx = this.idx;
			c.PersNr = this.PersNr;
			c.Name = this.Name;
			c.Vorname = this.Vorname;
			c.Login = this.Login;
			c.Password = this.Password;
			if (this.BenutzerRecht != null) c.BenutzerRecht = this.BenutzerRecht;
			if (this.BezBenutzerGruppe != null) c.BezBenutzerGruppe = this.BezBenutzerGruppe;

			return c;
		}

		#region ICloneable Members

		public object Clone()
		{
			return this.Copy();
		}
		#endregion

		#region IEquatable<Benutzer> Members

		/// <summary>
		/// Compares only the six column values, ignoring associations, EntityState and Tag. It
		/// overloads rather than overrides Equals(object), so calls made through an object
		/// reference use reference equality.
		/// </summary>
		public bool Equals(Benutzer obj)
		{
			if(obj.idx != this.idx) return false;
			if(obj.PersNr != this.PersNr) return false;
			if(obj.Name != this.Name) return false;
			if(obj.Vorname != this.Vorname) return false;
			if(obj.Login != this.Login) return false;
			if(obj.Password != this.Password) return false;
			return true;
		}

		#endregion

		#region object override

		/// <summary>
		/// Writes one XML-like tag per line. idx is always written and the other columns only when
		/// they are non-null. Password appears as a fixed mask instead of its value.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat(
				"<idx>{0}</idx>{1}",this.idx.ToString(),Environment.NewLine );
			if(this.PersNr!=null)sb.AppendFormat(
				"<PersNr>{0}</PersNr>{1}",this.PersNr.ToString(),Environment.NewLine );
			if(this.Name!=null)sb.AppendFormat(
				"<Name>{0}</Name>{1}",this.Name.ToString(),Environment.NewLine );
			if(this.Vorname!=null)sb.AppendFormat(
				"<Vorname>{0}</Vorname>{1}",this.Vorname.ToString(),Environment.NewLine );
			if(this.Login!=null)sb.AppendFormat(
				"<Login>{0}</Login>{1}",this.Login.ToString(),Environment.NewLine );
			if(this.Password!=null)sb.AppendFormat(
				"<Password>{0}</Password>{1}","********",Environment.NewLine );
			return sb.ToString();
		}

		#endregion
	}
}
