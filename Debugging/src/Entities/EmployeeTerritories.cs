namespace Debugging.Entities {
	#region Using Directives
	using System;
	using System.Collections.ObjectModel;
	using System.Text;
	#endregion
	
	
	#region Entity Class
		/// <summary>
/// There are no comments for Debugging.Entities.EmployeeTerritories in the schema.
/// </summary>
public class EmployeeTerritories: Entity, ICloneable
{
	/// <summary>
	/// Current values; the property setters, Equals and ToString read from here.
	/// </summary>
	private EmployeeTerritoriesEntityData entityData;
	/// <summary>
	/// Snapshot of the last accepted values, used for change detection and CancelChanges.
	/// </summary>
	private EmployeeTerritoriesEntityData _originalData;

	#region Factory Constructors
		/// <summary>
/// Factory constructor for new Debugging.Entities.EmployeeTerritories objects.
/// </summary>
/// <param name="employeeid">
/// A value for the EmployeeID property.
/// </param>
/// <param name="territoryid">
/// A value for the TerritoryID property.
/// </param>
public static Debugging.Entities.EmployeeTerritories CreateEmployeeTerritories(System.Int32 employeeid,System.String territoryid)
{
	// EmployeeID defaults to 0, so a factory call with 0 changes nothing, fires no event and
	// leaves the state as it was.
	Debugging.Entities.EmployeeTerritories employeeTerritories = new Debugging.Entities.EmployeeTerritories();
	
	employeeTerritories.EmployeeID=employeeid;
	employeeTerritories.TerritoryID=territoryid;
	return employeeTerritories;
}
#endregion
	
	#region Constructors
		/// <summary>
/// Default constructor for the Debugging.Entities.EmployeeTerritories object.
/// </summary>
public EmployeeTerritories()
{
	this.entityData = new EmployeeTerritoriesEntityData();
	// In a fresh snapshot EmployeeID is 0 and TerritoryID is null; these are the baseline until
	// AcceptChanges.
	this._originalData = new EmployeeTerritoriesEntityData();
}

/// <summary>
/// Constructor for the Debugging.Entities.EmployeeTerritories object.
/// </summary>
/// <param name="employeeid">
/// A EmployeeTerritories.EmployeeID value.
/// </param>
/// <param name="territoryid">
/// A EmployeeTerritories.TerritoryID value.
/// </param>
public EmployeeTerritories(System.Int32 employeeid,System.String territoryid)
{
	this.entityData = new EmployeeTerritoriesEntityData();
	this._originalData = new EmployeeTerritoriesEntityData();
	

	// When employeeid is 0 the setter returns early and no property-changed event is raised.
	this.EmployeeID = employeeid;
	this.TerritoryID = territoryid;
}
#endregion
	
	#region Public Properties
				
#region EmployeeTerritories Properties

		/// <summary>
/// There are no comments for EmployeeID in the schema.
/// </summary>

		
		public System.Int32  EmployeeID {
			get{return entityData.EmployeeID;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.EmployeeID == value) return;
				entityData.EmployeeID = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("EmployeeID");
			}
		}
		/// <summary>
/// There are no comments for TerritoryID in the schema.
/// </summary>

		
		public System.String  TerritoryID {
			get{return entityData.TerritoryID;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.TerritoryID == value) return;
				entityData.TerritoryID = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("TerritoryID");
			}
		}
		#endregion
		
		#region Source Data Columns
/// <summary>
/// The associated Debugging.Entities.Employees object.
/// </summary>
		public Debugging.Entities.Employees  EmployeesSource {
			// A navigation reference; setting it does not mark the entity as changed and raises no
			// event.
			get { return entityData.EmployeesSource; }
			set { entityData.EmployeesSource = value; }
		}

		/// <summary>
/// The associated Debugging.Entities.Territories object.
/// </summary>
		public Debugging.Entities.Territories  TerritoriesSource {
			get { return entityData.TerritoriesSource; }
			set { entityData.TerritoriesSource = value; }
		}

		#endregion
		
		
	#endregion
	
	#region Public Methods
				/// <summary>
				/// Returns the live snapshot, not a copy, so edits through it shift the baseline.
				/// </summary>
				public EmployeeTerritoriesEntityData OriginalData{
		get{
			return this._originalData;
		}
	}

	/// <summary>
	/// Deep copy of both snapshots, including any related Employees or Territories objects held in
	/// them.
	/// </summary>
	public EmployeeTerritories Copy(){
		EmployeeTerritories target = new EmployeeTerritories();
		//Copy the Current Data
		target.entityData = this.entityData.Copy();
		//Copy the Original Data
		target._originalData = this._originalData.Copy();
		return target;
	}

	/// <summary>
	/// Wrapper method for Copy()
	/// </summary>
	public object Clone(){
		return this.Copy();
	}

	public override void AcceptChanges()
	{
		// The current data is copied, so the source references are duplicated into the baseline
		// rather than shared.
		this._originalData = this.entityData.Copy();
		this._entityState = EntityState.Unchanged;
	}

	public override void CancelChanges()
	{
		// Also swaps the navigation references back to copies taken from the snapshot.
		this.entityData = this._originalData.Copy();
		this._entityState = EntityState.Unchanged;
	}
	
	/// <summary>
	/// Data change is effecting only Actual Data, so we need to look every property for the changes
	/// </summary>
	/// <returns>
	/// Returns true is any change has happend to actual data, otherwise return false
	/// </returns>
	public override bool HasDataChanged()
	{
	    bool IsDataChanged = false;
		// The related objects are never compared, so changing them alone does not count as a data
		// change.
		IsDataChanged = IsDataChanged || this.entityData.EmployeeID!=this._originalData.EmployeeID;
		IsDataChanged = IsDataChanged || this.entityData.TerritoryID!=this._originalData.TerritoryID;
		
		return IsDataChanged;
		
	}
	/// <summary>
	/// Returns the changed properties
	/// </summary>
	/// <returns>
	/// Returns a collection of changed properties.
	/// </returns>
	public override Collection<string> ChangedProperties()
	{
	    Collection<string> changedProperties = new Collection<string>();
		// Only the two key fields are checked; EmployeesSource and TerritoriesSource never show up
		// here.
		if(this.entityData.EmployeeID!=this._originalData.EmployeeID)
			changedProperties.Add("EmployeeID");
		if(this.entityData.TerritoryID!=this._originalData.TerritoryID)
			changedProperties.Add("TerritoryID");
		
		return changedProperties;
		
	}

	/// <summary>
	/// Compares two instances of EmployeeTerritories.
	/// </summary>
	/// <returns>
	/// Returns true if the passed value has same values as current instance, otherwise false
	/// </returns>
	public bool Equals(EmployeeTerritories obj)
	{
				// Value comparison of the key fields only. A null obj throws.
				if(obj.EmployeeID != this.EmployeeID)	return false;
		if(obj.TerritoryID != this.TerritoryID)	return false;
		
		
		return true;
	}
	/// <summary>
	/// Compares an instance of EmployeeTerritories with its original data.
	/// </summary>
	/// <returns>
	/// Returns true if the passed value contains same data as the Original Values, otherwise false
	/// </returns>
	public bool EqualOriginal(EmployeeTerritories obj)
	{
				// Compares obj with this instance's accepted snapshot.
				if(obj.EmployeeID != this._originalData.EmployeeID)	return false;
		if(obj.TerritoryID != this._originalData.TerritoryID)	return false;
		
		
		return true;
	}

	/// <summary>
	/// A string representation of instance of EmployeeTerritories.
	/// </summary>
	/// <returns>
	/// Returns the string represenation of instance of EmployeeTerritories
	/// </returns>
	public override string ToString()
	{
		return this.entityData.ToString();
	}
	#endregion


	
	#region Entity Data Structure
	/// <summary>
	/// Holds the data for the Debugging.Entities.EmployeeTerritories Entity 
	/// </summary>
	public class EmployeeTerritoriesEntityData: ICloneable
	{
		#region Constructors
		    #endregion
		
		#region Member Variables
		public   System.Int32  EmployeeID;
		public   System.String  TerritoryID;
		
		/// <summary>
		/// The snapshot field for the related record; it can be null, and Copy allows for that.
		/// </summary>
		private Debugging.Entities.Employees _EmployeesSource;
		private Debugging.Entities.Territories _TerritoriesSource;


		#endregion
		#region Properties

		public Debugging.Entities.Employees EmployeesSource{
			get { return _EmployeesSource; }
			set { _EmployeesSource = value; }
		}
		public Debugging.Entities.Territories TerritoriesSource{
			get { return _TerritoriesSource; }
			set { _TerritoriesSource = value; }
		}
		#endregion
		
		#region Methods
		
		public EmployeeTerritoriesEntityData Copy(){
			EmployeeTerritoriesEntityData target = new EmployeeTerritoriesEntityData();
		target.EmployeeID=this.EmployeeID;
		target.TerritoryID=this.TerritoryID;
		
		// The null check is needed because, unlike the collections, these references are never
		// created on demand.
		if(this.EmployeesSource!=null)
			target.EmployeesSource = this.EmployeesSource.Copy();
		

		if(this.TerritoriesSource!=null)
			target.TerritoriesSource = this.TerritoriesSource.Copy();
		

		return target;
		}
		/// <summary>
		/// Wrapper Method for Copy()
		/// </summary>
		public object Clone(){
			return this.Copy();
		}
		
		public override string ToString(){
		    System.Text.StringBuilder values = new System.Text.StringBuilder();
		// Int32 cannot be null, so EmployeeID always appears, as 0 when unset.
		values.AppendFormat("<EmployeeID>{0}</EmployeeID>{1}",this.EmployeeID.ToString() , Environment.NewLine);
		// A null TerritoryID is left out of the output.
		if(this.TerritoryID!=null)
			values.AppendFormat("<TerritoryID>{0}</TerritoryID>{1}",this.TerritoryID.ToString() , Environment.NewLine);
		
		return values.ToString();
		}
		#endregion
		
	}
	#endregion
	
}
#endregion
}
