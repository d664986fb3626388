namespace Debugging.Entities {
	#region Using Directives
	using System;
	using System.Collections.ObjectModel;
	using System.Text;
	#endregion
	
	
	#region Entity Class
		/// <summary>
/// There are no comments for Debugging.Entities.CustomerDemographics in the schema.
/// </summary>
public class CustomerDemographics: Entity, ICloneable
{
	/// <summary>
	/// Current values; the property setters, Equals and ToString read from here.
	/// </summary>
	private CustomerDemographicsEntityData entityData;
	/// <summary>
	/// Snapshot of the last accepted values; HasDataChanged and ChangedProperties compare the
	/// current data against it.
	/// </summary>
	private CustomerDemographicsEntityData _originalData;

	#region Factory Constructors
		/// <summary>
/// Factory constructor for new Debugging.Entities.CustomerDemographics objects.
/// </summary>
/// <param name="customerdesc">
/// A value for the CustomerDesc property.
/// </param>
/// <param name="customertypeid">
/// A value for the CustomerTypeID property.
/// </param>
public static Debugging.Entities.CustomerDemographics CreateCustomerDemographics(System.String customerdesc,System.String customertypeid)
{
	// The default constructor leaves both snapshots empty, so the setters below see a change and
	// run the state check and OnPropertyChanged.
	Debugging.Entities.CustomerDemographics customerDemographics = new Debugging.Entities.CustomerDemographics();
	
	customerDemographics.CustomerDesc=customerdesc;
	customerDemographics.CustomerTypeID=customertypeid;
	return customerDemographics;
}
#endregion
	
	#region Constructors
		/// <summary>
/// Default constructor for the Debugging.Entities.CustomerDemographics object.
/// </summary>
public CustomerDemographics()
{
	this.entityData = new CustomerDemographicsEntityData();
	// Both snapshots start with null fields, so a fresh instance reports no changed properties
	// until a setter assigns a different value.
	this._originalData = new CustomerDemographicsEntityData();
}

/// <summary>
/// Constructor for the Debugging.Entities.CustomerDemographics object.
/// </summary>
/// <param name="customerdesc">
/// A CustomerDemographics.CustomerDesc value.
/// </param>
/// <param name="customertypeid">
/// A CustomerDemographics.CustomerTypeID value.
/// </param>
public CustomerDemographics(System.String customerdesc,System.String customertypeid)
{
	this.entityData = new CustomerDemographicsEntityData();
	this._originalData = new CustomerDemographicsEntityData();
	

	// Assigning through the properties rather than the fields runs the state check and raises
	// OnPropertyChanged for each value.
	this.CustomerDesc = customerdesc;
	this.CustomerTypeID = customertypeid;
}
#endregion
	
	#region Public Properties
				
#region CustomerDemographics Properties

		/// <summary>
/// There are no comments for CustomerDesc in the schema.
/// </summary>

		
		public System.String  CustomerDesc {
			get{return entityData.CustomerDesc;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.CustomerDesc == value) return;
				entityData.CustomerDesc = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("CustomerDesc");
			}
		}
		/// <summary>
/// There are no comments for CustomerTypeID in the schema.
/// </summary>

		
		public System.String  CustomerTypeID {
			get{return entityData.CustomerTypeID;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.CustomerTypeID == value) return;
				entityData.CustomerTypeID = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("CustomerTypeID");
			}
		}
		#endregion
		
		#region Source Data Columns

		#endregion
		
		#region Associations
		/// <summary>
/// Represents the child CustomerCustomerDemo objects for the 
/// Debugging.Entities.CustomerDemographics CustomerTypeID Property.
/// </summary>
public Collection<CustomerCustomerDemo> MyCustomerCustomerDemoCollection
{
	// The getter never returns null, because the data object creates an empty collection on first
	// read.
	get{return entityData.MyCustomerCustomerDemoCollection;}
	// Only the current data holds the new collection; the original snapshot keeps whatever it had
	// until AcceptChanges.
	set{entityData.MyCustomerCustomerDemoCollection=value;}
}

		#endregion
	#endregion
	
	#region Public Methods
				/// <summary>
				/// Returns the live snapshot rather than a copy, so changes made through it alter
				/// what HasDataChanged compares against.
				/// </summary>
				public CustomerDemographicsEntityData OriginalData{
		get{
			return this._originalData;
		}
	}

	/// <summary>
	/// Deep copy: both snapshots are copied, so the copy keeps the same pending changes, and child
	/// records are copied rather than shared.
	/// </summary>
	public CustomerDemographics Copy(){
		// Both snapshots made here are replaced below; the new instance starts with the
		// EntityState set up by its constructor, not this one's.
		CustomerDemographics target = new CustomerDemographics();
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
		// Copying here, rather than sharing the reference, stops later edits to the current data
		// from also changing the baseline.
		this._originalData = this.entityData.Copy();
		this._entityState = EntityState.Unchanged;
	}

	/// <summary>
	/// Undo: current values and child collections go back to the last accepted snapshot, and the
	/// state becomes Unchanged even for a New or Deleted entity.
	/// </summary>
	public override void CancelChanges()
	{
		// A copy, so later edits cannot reach back into the snapshot.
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
		// String comparison by value with ==; once the result is true, later checks are skipped.
		IsDataChanged = IsDataChanged || this.entityData.CustomerDesc!=this._originalData.CustomerDesc;
		IsDataChanged = IsDataChanged || this.entityData.CustomerTypeID!=this._originalData.CustomerTypeID;
		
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
	    // Names are added in declaration order. The result is empty when nothing differs, and
	    // child collections are never compared.
	    Collection<string> changedProperties = new Collection<string>();
		if(this.entityData.CustomerDesc!=this._originalData.CustomerDesc)
			changedProperties.Add("CustomerDesc");
		if(this.entityData.CustomerTypeID!=this._originalData.CustomerTypeID)
			changedProperties.Add("CustomerTypeID");
		
		return changedProperties;
		
	}

	/// <summary>
	/// Compares two instances of CustomerDemographics.
	/// </summary>
	/// <returns>
	/// Returns true if the passed value has same values as current instance, otherwise false
	/// </returns>
	public bool Equals(CustomerDemographics obj)
	{
				// Only scalar fields are compared, so child collections and EntityState do not
				// matter. A null obj throws here.
				if(obj.CustomerDesc != this.CustomerDesc)	return false;
		if(obj.CustomerTypeID != this.CustomerTypeID)	return false;
		
		
		return true;
	}
	/// <summary>
	/// Compares an instance of CustomerDemographics with its original data.
	/// </summary>
	/// <returns>
	/// Returns true if the passed value contains same data as the Original Values, otherwise false
	/// </returns>
	public bool EqualOriginal(CustomerDemographics obj)
	{
				// Compares obj's current values with this instance's accepted snapshot, not with
				// obj's own snapshot.
				if(obj.CustomerDesc != this._originalData.CustomerDesc)	return false;
		if(obj.CustomerTypeID != this._originalData.CustomerTypeID)	return false;
		
		
		return true;
	}

	/// <summary>
	/// A string representation of instance of CustomerDemographics.
	/// </summary>
	/// <returns>
	/// Returns the string represenation of instance of CustomerDemographics
	/// </returns>
	public override string ToString()
	{
		// Shows the current values only, not the original snapshot.
		return this.entityData.ToString();
	}
	#endregion


	
	#region Entity Data Structure
	/// <summary>
	/// Holds the data for the Debugging.Entities.CustomerDemographics Entity 
	/// </summary>
	public class CustomerDemographicsEntityData: ICloneable
	{
		#region Constructors
		    #endregion
		
		#region Member Variables
		public   System.String  CustomerDesc;
		public   System.String  CustomerTypeID;


		/// <summary>
		/// Stays null until first read through the property below.
		/// </summary>
		private	   Collection< Debugging.Entities.CustomerCustomerDemo > _MyCustomerCustomerDemoCollection;

		#endregion

		#region Properties
		public Collection<Debugging.Entities.CustomerCustomerDemo> MyCustomerCustomerDemoCollection{
			get { 
				// Lazy creation, so callers and Copy can enumerate without a null check.
				if( _MyCustomerCustomerDemoCollection == null){
					_MyCustomerCustomerDemoCollection = new Collection< Debugging.Entities.CustomerCustomerDemo >();
				}
				return _MyCustomerCustomerDemoCollection;
			}
			set{ _MyCustomerCustomerDemoCollection = value; }
		}
		#endregion
		
		#region Methods
		
		public CustomerDemographicsEntityData Copy(){
			CustomerDemographicsEntityData target = new CustomerDemographicsEntityData();
		target.CustomerDesc=this.CustomerDesc;
		target.CustomerTypeID=this.CustomerTypeID;

			// Reading the property here creates an empty source collection when none exists yet,
			// so Copy never meets a null.
			foreach(Debugging.Entities.CustomerCustomerDemo tmp in this.MyCustomerCustomerDemoCollection)
			{
			    // Each child is copied, so the two entities never share child instances.
			    target.MyCustomerCustomerDemoCollection.Add(tmp.Copy());
			}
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
		// Null fields are left out of the text, so null and an empty string give different output.
		if(this.CustomerDesc!=null)
			values.AppendFormat("<CustomerDesc>{0}</CustomerDesc>{1}",this.CustomerDesc.ToString() , Environment.NewLine);
		if(this.CustomerTypeID!=null)
			values.AppendFormat("<CustomerTypeID>{0}</CustomerTypeID>{1}",this.CustomerTypeID.ToString() , Environment.NewLine);
		
		return values.ToString();
		}
		#endregion
		
	}
	#endregion
	
}
#endregion
}
