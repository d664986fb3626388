/*
 * Wraps a territory's values in a change-tracked entity holding two snapshots: entityData, which
 * the properties use, and _originalData, the last accepted state. Setters write only on a real
 * change, promote Unchanged to Changed and raise a notification. AcceptChanges and CancelChanges
 * copy one snapshot over the other, and the comparison methods check against the original.
 */
using System;
using System.Collections.ObjectModel;

namespace Debugging.Entities
{
	public partial class Territories : Entity, ICloneable
	{	
		private TerritoriesEntityData entityData;
		private TerritoriesEntityData _originalData;

		public Territories()
		{
			entityData = new TerritoriesEntityData();
			_originalData = new TerritoriesEntityData();
		}
		
		/// <summary>
		/// Values pass through the setters while the original keeps defaults, so regionid 2 leaves
		/// HasDataChanged true until AcceptChanges; a null string or 0 matches the default and is
		/// skipped.
		/// </summary>
		public Territories(int regionid, string territorydescription, string territoryid)
		{
			entityData = new TerritoriesEntityData();
			_originalData = new TerritoriesEntityData();
						
			RegionID = regionid;
			TerritoryDescription = territorydescription;
			TerritoryID = territoryid;
		}
		
		public static Territories CreateTerritories(int regionid, string territorydescription, string territoryid)
		{
			Territories newTerritories = new Territories();
			newTerritories.RegionID = regionid;
			newTerritories.TerritoryDescription = territorydescription;
			newTerritories.TerritoryID = territoryid;
			return newTerritories;
		}

		#region Instance Properties
		
		public int RegionID
		{
			get { return entityData.RegionID; }
			set
			{
				if (entityData.RegionID == value) return;
				entityData.RegionID = value;
				
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("RegionID");
			}
		}

		public string TerritoryDescription
		{
			get { return entityData.TerritoryDescription; }
			set
			{
				// Strings compare by content, so equal text from another instance returns early,
				// as does null over null.
				if (entityData.TerritoryDescription == value) return;
				entityData.TerritoryDescription = value;
				
				// Only Unchanged moves to Changed; other states are kept.
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("TerritoryDescription");
			}
		}

		public string TerritoryID
		{
			get { return entityData.TerritoryID; }
			set
			{
				if (entityData.TerritoryID == value) return;
				entityData.TerritoryID = value;
				
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("TerritoryID");
			}
		}

		/// <summary>
		/// The region link and collection below are untracked: setting them neither changes
		/// EntityState nor raises a notification.
		/// </summary>
		public Region RegionSource
		{ 
			get
			{
				return entityData.RegionSource;
			}
			set
			{
				entityData.RegionSource = value;
			}
		}	

		public Collection<EmployeeTerritories> MyEmployeeTerritoriesCollection
		{ 
			get
			{
				return entityData.MyEmployeeTerritoriesCollection;
			}
			set
			{
				entityData.MyEmployeeTerritoriesCollection = value;
			}

		}
		
		public TerritoriesEntityData OriginalData
		{
			get { return _originalData;	}
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Each snapshot is copied, including any region and each collection record, so the new
		/// entity holds its own snapshots.
		/// </summary>
		public Territories Copy()
		{
			Territories copy = new Territories();
			copy.entityData = this.entityData.Copy();
			copy._originalData = this._originalData.Copy();
			
			return copy;
		}

		public object Clone()
		{
			return this.Copy();
		}

		public override void AcceptChanges()
		{
			this._originalData = this.entityData.Copy();
			this._entityState = EntityState.Unchanged;
		}
		
		/// <summary>
		/// Copying the original back keeps the snapshots apart, so later edits cannot alter what
		/// the next cancel restores.
		/// </summary>
		public override void CancelChanges()
		{
			this.entityData = _originalData.Copy();
			this._entityState = EntityState.Unchanged;
		}
		
		/// <summary>
		/// Compares the three scalar fields in order, stopping at the first difference; region and
		/// collection are ignored.
		/// </summary>
		public override bool HasDataChanged()
		{
			bool changed = false;
			
			changed = changed || this.entityData.RegionID != this._originalData.RegionID;
			changed = changed || this.entityData.TerritoryDescription != this._originalData.TerritoryDescription;
			changed = changed || this.entityData.TerritoryID != this._originalData.TerritoryID;
			
			return changed;
		}
		
		/// <summary>
		/// Names follow field order; changing only TerritoryDescription yields just that name.
		/// </summary>
		public override Collection<string> ChangedProperties()
		{
			Collection<string> changedProperties = new Collection<string>();
			
			if(this.entityData.RegionID != this._originalData.RegionID) changedProperties.Add("RegionID");
			if(this.entityData.TerritoryDescription != this._originalData.TerritoryDescription) changedProperties.Add("TerritoryDescription");
			if(this.entityData.TerritoryID != this._originalData.TerritoryID) changedProperties.Add("TerritoryID");
			
			return changedProperties;
		}
		
		/// <summary>
		/// An overload, not an override of object.Equals; a null argument throws
		/// NullReferenceException.
		/// </summary>
		public bool Equals(Territories obj)
		{
			if (obj.RegionID != this.RegionID) return false;
			if (obj.TerritoryDescription != this.TerritoryDescription) return false;
			if (obj.TerritoryID != this.TerritoryID) return false;
			return true;
		}
		
		/// <summary>
		/// Compares the argument's current values with this entity's original snapshot.
		/// </summary>
		public bool EqualOriginal(Territories obj)
		{
			if (obj.RegionID != this._originalData.RegionID) return false;
			if (obj.TerritoryDescription != this._originalData.TerritoryDescription) return false;
			if (obj.TerritoryID != this._originalData.TerritoryID) return false;
			return true;
		}
		
		public override string ToString()
		{
			return entityData.ToString();
		}
		
		#endregion
	}
}
