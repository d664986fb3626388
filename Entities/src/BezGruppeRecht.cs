/*
 * Maps one row of the BezGruppeRecht table for LINQ to SQL, linking a right and a user group
 * through the Guid keys RechtId and BenutzergruppeId under the primary key idx. Setting any key to
 * a different value raises hooks and the inherited notifications, then marks an Unchanged record
 * as Changed. The Benutzergruppes and Rechts sets load entities whose idx matches those keys, and
 * their attach and detach handlers set or clear each member's BezGruppeRecht. Copy and Clone give
 * a record with the same keys that shares these sets.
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
	[Table(Name="BezGruppeRecht")]
    public partial class BezGruppeRecht : EntityBase, ICloneable
	{
        #region Private fields
        /// <summary>
        /// Primary-key storage, referenced by the Storage name in the idx column mapping.
        /// </summary>
        Guid _idx;
        Guid _RechtId;
        Guid _BenutzergruppeId;
        /// <summary>
        /// Related user groups. Both constructors create this set with the handlers below, so
        /// membership changes update the back-reference.
        /// </summary>
        private EntitySet<Benutzergruppe> _Benutzergruppes;
        private EntitySet<Recht> _Rechts;
        #endregion
        #region Constructors
        public BezGruppeRecht()
        {
            // Without these handlers, adding to Benutzergruppes or Rechts would not set the
            // entity's BezGruppeRecht.
            _Benutzergruppes = new EntitySet<Benutzergruppe>(attach_Benutzergruppes, detach_Benutzergruppes);
            _Rechts = new EntitySet<Recht>(attach_Rechts, detach_Rechts);
        }
        public BezGruppeRecht(Guid idx, Guid rechtid, Guid benutzergruppeid)
        {
            // The keys pass through their setters while the sets are still null. Any non-empty
            // Guid raises events and can move an Unchanged inherited state to Changed.
            this.idx = idx;
            RechtId = rechtid;
            BenutzergruppeId = benutzergruppeid;
            _Benutzergruppes = new EntitySet<Benutzergruppe>(attach_Benutzergruppes, detach_Benutzergruppes);
            _Rechts = new EntitySet<Recht>(attach_Rechts, detach_Rechts);
        }
        public static BezGruppeRecht CreateBezGruppeRecht(Guid idx, Guid rechtid, Guid benutzergruppeid)
        {
            // Creates the sets before assigning keys, so by the time the setters run the record is
            // complete apart from its keys.
            BezGruppeRecht _BezGruppeRecht = new BezGruppeRecht();
            _BezGruppeRecht.idx = idx;
            _BezGruppeRecht.RechtId = rechtid;
            _BezGruppeRecht.BenutzergruppeId = benutzergruppeid;
            return _BezGruppeRecht;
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
                // An equal value returns at once, leaving notifications and state untouched.
                if ((this._idx != value))
                {
                    // Hooks and notifications bracket the store: Changing sees the old idx,
                    // Changed sees the new one.
                    this.OnidxChanging(value);
                    this.SendPropertyChanging();
                    this._idx = value;
                    this.SendPropertyChanged("idx");
                    this.OnidxChanged();
                    // A record already Added or Deleted keeps that state; only Unchanged is
                    // promoted to Changed.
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
				// Same guard as idx: writing the current RechtId is ignored.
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
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "BenutzergruppeId", Storage = "_BenutzergruppeId", DbType = "UniqueIdentifier NOT NULL", IsPrimaryKey = false, CanBeNull = false)]
        public Guid BenutzergruppeId
        {
            get
            {
                return this._BenutzergruppeId;
            }
            set
            {
                // Only a different group key triggers the hooks and the state change.
                if ((this._BenutzergruppeId != value))
                {
                    this.OnBenutzergruppeIdChanging(value);
                    this.SendPropertyChanging();
                    this._BenutzergruppeId = value;
                    this.SendPropertyChanged("BenutzergruppeId");
                    this.OnBenutzergruppeIdChanged();
                    if ((this._entityState == EntityState.Unchanged))
                        this._entityState = EntityState.Changed;
                }
            }
        }
        
        /// <summary>
        /// Loads Benutzergruppe rows whose idx equals BenutzergruppeId. For example,
        /// BenutzergruppeId = G yields the groups with idx G.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Association1", Storage="_Benutzergruppes", ThisKey="BenutzergruppeId", OtherKey="idx")]
        public EntitySet<Benutzergruppe> Benutzergruppes
        {
            get
            {
                return this._Benutzergruppes;
            }
            set
            {
                // Loads value into the set created by the constructor, keeping the attach and
                // detach wiring.
                this._Benutzergruppes.Assign(value);
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Association2", Storage="_Rechts", ThisKey="RechtId", OtherKey="idx")]
        public EntitySet<Recht> Rechts
        {
            get
            {
                return this._Rechts;
            }
            set
            {
                // Same in-place Assign for Rechts, so the handlers remain in effect.
                this._Rechts.Assign(value);
            }
        }
        #endregion 
        #region Override Methods
        /// <summary>
        /// Key fields are copied through the setters. The copy shares this record's related sets,
        /// which hold the same entity instances, not copies, and each entity's BezGruppeRecht keeps
        /// pointing at this record.
        /// </summary>
        public BezGruppeRecht Copy()
        {
            BezGruppeRecht _oBezGruppeRecht = new BezGruppeRecht();
            _oBezGruppeRecht.idx = this.idx;
            _oBezGruppeRecht.RechtId = this.RechtId;
            _oBezGruppeRecht.BenutzergruppeId = this.BenutzergruppeId;
            _oBezGruppeRecht._Benutzergruppes = this._Benutzergruppes;
            _oBezGruppeRecht._Rechts = this._Rechts;
            return _oBezGruppeRecht;
        }

        public Object Clone()
        {
            // Returns the shallow Copy as object for ICloneable.
            BezGruppeRecht _oBezGruppeRecht = this.Copy();
            return _oBezGruppeRecht;
        }
		#endregion
        #region Association Methods

        /// <summary>
        /// Runs when a group joins the set: it sends the change notification, then points the
        /// group's BezGruppeRecht at this record.
        /// </summary>
        private void attach_Benutzergruppes(Benutzergruppe entity)
        {
            this.SendPropertyChanging();
            entity.BezGruppeRecht = this;
        }

        /// <summary>
        /// Runs when a group leaves the set and clears its BezGruppeRecht.
        /// </summary>
        private void detach_Benutzergruppes(Benutzergruppe entity)
        {
            this.SendPropertyChanging();
            entity.BezGruppeRecht = null;
        }

        /// <summary>
        /// Same handling for Recht entities added to Rechts.
        /// </summary>
        private void attach_Rechts(Recht entity)
        {
            this.SendPropertyChanging();
            entity.BezGruppeRecht = this;
        }

        private void detach_Rechts(Recht entity)
        {
            this.SendPropertyChanging();
            entity.BezGruppeRecht = null;
        }
        #endregion 
        #region Compare methods
        /// <summary>
        /// Equality covers the three keys only, not the related sets. Passing null throws on
        /// reading obj.idx.
        /// </summary>
        public bool Equals(BezGruppeRecht obj)
        {
            if (obj.idx != this.idx)
                return false;
            if (obj.RechtId != this.RechtId)
                return false;
            if (obj.BenutzergruppeId != this.BenutzergruppeId)
                return false;
            return true;
        }
        #endregion
        /// <summary>
        /// Produces three tagged lines in the order idx, RechtId, BenutzergruppeId, each ended by
        /// Environment.NewLine.
        /// </summary>
        public override string ToString()
        {
            StringBuilder _sbOutput = new StringBuilder();
            _sbOutput.AppendFormat("<idx>{0}</idx>{1}", idx.ToString(), Environment.NewLine);
            _sbOutput.AppendFormat("<RechtId>{0}</RechtId>{1}", RechtId.ToString(), Environment.NewLine);
            _sbOutput.AppendFormat("<BenutzergruppeId>{0}</BenutzergruppeId>{1}", BenutzergruppeId.ToString(), Environment.NewLine);
            return _sbOutput.ToString();
        }

		#region Partial Methods
		
		/// <summary>
		/// Extension points for the setters; without an implementation in another part of this
		/// partial class, they have no effect.
		/// </summary>
		partial void OnidxChanging(Guid value);
		partial void OnidxChanged();
		
		partial void OnRechtIdChanging(Guid value);
		partial void OnRechtIdChanged();
		
		partial void OnBenutzergruppeIdChanging(Guid value);
		partial void OnBenutzergruppeIdChanged();
		#endregion 
    }
}
