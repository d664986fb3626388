/*
 * Maps one row of the BezBenutzerRecht table for LINQ to SQL. The row holds a primary key plus the
 * Guid keys BenutzerId and RechtId, and two EntitySets of related Recht and Benutzer entities
 * matched by those keys. Each key setter acts only when the value really changes: it raises
 * partial-method hooks and the inherited change notifications around the store, then moves
 * _entityState from Unchanged to Changed. Adding or removing an entity in either set runs this
 * class's attach or detach handler, which sets or clears that entity's BenutzerRecht. Copy and
 * Clone return a record with equal keys that shares the same sets.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Text;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace Entities
{	
	[Table(Name="BezBenutzerRecht")]
    public partial class BezBenutzerRecht : EntityBase, ICloneable
	{
        #region Private fields
        /// <summary>
        /// Backing store for the primary-key column, named as Storage in the idx column mapping.
        /// </summary>
        Guid _idx;
        Guid _BenutzerId;
        Guid _RechtId;
        /// <summary>
        /// Related Recht entities. Each constructor creates this set with the handlers that keep
        /// every member's back-reference to this record.
        /// </summary>
        private EntitySet<Recht> _Rechts;
        private EntitySet<Benutzer> _Benutzers;
        #endregion
        #region Constructors
        public BezBenutzerRecht()
        {
            // The sets must be built with these handlers so that adds and removes through Rechts
            // or Benutzers update each entity's BenutzerRecht.
            _Rechts = new EntitySet<Recht>(attach_Rechts, detach_Rechts);
            _Benutzers = new EntitySet<Benutzer>(attach_Benutzers, detach_Benutzers);
        }
        public BezBenutzerRecht(Guid idx, Guid benutzerid, Guid rechtid)
        {
            // Keys are assigned through the setters before the sets exist. Each value that differs
            // from Guid.Empty raises change events and, if the inherited state is Unchanged at
            // that point, marks the record Changed.
            this.idx = idx;
            BenutzerId = benutzerid;
            RechtId = rechtid;
            _Rechts = new EntitySet<Recht>(attach_Rechts, detach_Rechts);
            _Benutzers = new EntitySet<Benutzer>(attach_Benutzers, detach_Benutzers);
        }
        public static BezBenutzerRecht CreateBezBenutzerRecht(Guid idx, Guid benutzerid, Guid rechtid)
        {
            // Unlike the three-argument constructor, this builds the sets first and then assigns
            // the keys through their setters, with the same change events.
            BezBenutzerRecht _BezBenutzerRecht = new BezBenutzerRecht();
            _BezBenutzerRecht.idx = idx;
            _BezBenutzerRecht.BenutzerId = benutzerid;
            _BezBenutzerRecht.RechtId = rechtid;
            return _BezBenutzerRecht;
        }
        #endregion
        #region Public Properties
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="idx", Storage="_idx", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true, CanBeNull=false)]
        public Guid idx
        {
            get
            {
                return this._idx;
            }
            set
            {
                // Assigning an equal Guid does nothing: no hooks, no notifications and no state
                // change.
                if ((this._idx != value))
                {
                    // The Changing hook and notification fire while the old value is still stored;
                    // the Changed ones fire after the store.
                    this.OnidxChanging(value);
                    this.SendPropertyChanging();
                    this._idx = value;
                    this.SendPropertyChanged("idx");
                    this.OnidxChanged();
                    // Only Unchanged becomes Changed. An Added or Deleted record keeps its state.
                    if ((this._entityState == EntityState.Unchanged))
                        this._entityState = EntityState.Changed;  
                }
            }
        }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="BenutzerId", Storage="_BenutzerId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=false, CanBeNull=false)]
		public Guid BenutzerId
		{
			get
			{
				return this._BenutzerId;
			}
			set
			{
				if ((this._BenutzerId != value))
				{
					this.OnBenutzerIdChanging(value);
					this.SendPropertyChanging();
					this._BenutzerId = value;
					this.SendPropertyChanged("BenutzerId");
					this.OnBenutzerIdChanged();
                    if ((this._entityState == EntityState.Unchanged))
                        this._entityState = EntityState.Changed;  

				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="RechtId", Storage="_RechtId", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=false, CanBeNull=false)]
		public Guid RechtId
		{
			get
			{
				return this._RechtId;
			}
			set
			{
				if ((this._RechtId != value))
				{
					this.OnRechtIdChanging(value);
					this.SendPropertyChanging();
					this._RechtId = value;
					this.SendPropertyChanged("RechtId");
					this.OnRechtIdChanged();
                    if ((this._entityState == EntityState.Unchanged))
                        this._entityState = EntityState.Changed;  

				}
			}
		}

        /// <summary>
        /// LINQ to SQL fills this set with Recht rows whose idx equals this record's RechtId. For
        /// example, RechtId = R selects the Recht rows with idx R.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Association1", Storage="_Rechts", ThisKey="RechtId", OtherKey="idx")]
        public EntitySet<Recht> Rechts
        {
            get
            {
                return this._Rechts;
            }
            set
            {
                // Assign loads value into the existing set instead of replacing the field, so the
                // attach and detach handlers stay wired.
                this._Rechts.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Association2", Storage="_Benutzers", ThisKey="BenutzerId", OtherKey="idx")]
        public EntitySet<Benutzer> Benutzers
        {
            get
            {
                return this._Benutzers;
            }
            set
            {
                // As with Rechts, the existing set keeps its handlers and is only given new
                // contents.
                this._Benutzers.Assign(value);
            }
        }
        #endregion 
        #region Override Methods
        /// <summary>
        /// The copy shares this record's related sets, so their Recht and Benutzer instances stay
        /// in this record's sets and their BenutzerRecht keeps pointing at this record.
        /// </summary>
        public BezBenutzerRecht Copy()
        {
            BezBenutzerRecht _oBezBenutzerRecht = new BezBenutzerRecht();
            _oBezBenutzerRecht.idx = this.idx;
            _oBezBenutzerRecht.BenutzerId = this.BenutzerId;
            _oBezBenutzerRecht.RechtId = this.RechtId;
            _oBezBenutzerRecht._Rechts = this._Rechts;
            _oBezBenutzerRecht._Benutzers = this._Benutzers;
            return _oBezBenutzerRecht;
        }

        public Object Clone()
        {
            // The same shallow copy as Copy, returned as object to satisfy ICloneable.
            BezBenutzerRecht _oBezBenutzerRecht = this.Copy();
            return _oBezBenutzerRecht;
        }
		#endregion
        #region Association Methods

        /// <summary>
        /// Called by the EntitySet when a Recht is added. The notification goes out before the
        /// entity's back-reference is set to this record.
        /// </summary>
        private void attach_Rechts(Recht entity)
        {
            this.SendPropertyChanging();
            entity.BenutzerRecht = this;
        }

        /// <summary>
        /// Called when a Recht is removed; it clears that entity's back-reference to this record.
        /// </summary>
        private void detach_Rechts(Recht entity)
        {
            this.SendPropertyChanging();
            entity.BenutzerRecht = null;
        }

        /// <summary>
        /// Same pattern as attach_Rechts, for Benutzer entities added to Benutzers.
        /// </summary>
        private void attach_Benutzers(Benutzer entity)
        {
            this.SendPropertyChanging();
            entity.BenutzerRecht = this;
        }

        private void detach_Benutzers(Benutzer entity)
        {
            this.SendPropertyChanging();
            entity.BenutzerRecht = null;
        }
        #endregion 
        #region Compare methods
        /// <summary>
        /// Compares the three key columns only and ignores the related sets. Records with the same
        /// idx but different RechtId are unequal. A null obj throws when obj.idx is read.
        /// </summary>
        public bool Equals(BezBenutzerRecht obj)
        {
            if (obj.idx != this.idx)
                return false;
            if (obj.BenutzerId != this.BenutzerId)
                return false;
            if (obj.RechtId != this.RechtId)
                return false;
            return true;
        }
        #endregion
        /// <summary>
        /// Writes one tag-wrapped line per key in the order idx, BenutzerId, RechtId, each ending
        /// with Environment.NewLine.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sbOutput = new StringBuilder();
            _sbOutput.AppendFormat("<idx>{0}</idx>{1}", idx.ToString(), Environment.NewLine);
            _sbOutput.AppendFormat("<BenutzerId>{0}</BenutzerId>{1}", BenutzerId.ToString(), Environment.NewLine);
            _sbOutput.AppendFormat("<RechtId>{0}</RechtId>{1}", RechtId.ToString(), Environment.NewLine);
            return _sbOutput.ToString();
        }

		#region Partial Methods
		
		/// <summary>
		/// Hooks called by the setters; unless another part of this partial class implements them,
		/// they do nothing.
		/// </summary>
		partial void OnidxChanging(Guid value);
		partial void OnidxChanged();
		
		partial void OnBenutzerIdChanging(Guid value);
		partial void OnBenutzerIdChanged();
		
		partial void OnRechtIdChanging(Guid value);
		partial void OnRechtIdChanged();
		#endregion 
    }
}
