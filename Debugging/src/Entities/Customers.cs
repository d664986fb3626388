namespace Debugging.Entities {
	#region Using Directives
	using System;
	using System.Collections.ObjectModel;
	using System.Text;
	#endregion
	
	
	#region Entity Class
		/// <summary>
/// There are no comments for Debugging.Entities.Customers in the schema.
/// </summary>
public class Customers: Entity, ICloneable
{
	/// <summary>
	/// Current values; the property setters, Equals and ToString read from here.
	/// </summary>
	private CustomersEntityData entityData;
	/// <summary>
	/// Snapshot of the last accepted values, used by HasDataChanged, ChangedProperties,
	/// EqualOriginal and CancelChanges.
	/// </summary>
	private CustomersEntityData _originalData;

	#region Factory Constructors
		/// <summary>
/// Factory constructor for new Debugging.Entities.Customers objects.
/// </summary>
/// <param name="address">
/// A value for the Address property.
/// </param>
/// <param name="city">
/// A value for the City property.
/// </param>
/// <param name="companyname">
/// A value for the CompanyName property.
/// </param>
/// <param name="contactname">
/// A value for the ContactName property.
/// </param>
/// <param name="contacttitle">
/// A value for the ContactTitle property.
/// </param>
/// <param name="country">
/// A value for the Country property.
/// </param>
/// <param name="customerid">
/// A value for the CustomerID property.
/// </param>
/// <param name="fax">
/// A value for the Fax property.
/// </param>
/// <param name="phone">
/// A value for the Phone property.
/// </param>
/// <param name="postalcode">
/// A value for the PostalCode property.
/// </param>
/// <param name="region">
/// A value for the Region property.
/// </param>
public static Debugging.Entities.Customers CreateCustomers(System.String address,System.String city,System.String companyname,System.String contactname,System.String contacttitle,System.String country,System.String customerid,System.String fax,System.String phone,System.String postalcode,System.String region)
{
	// Every argument goes through its setter; null arguments match the empty snapshot, so they
	// raise no event.
	Debugging.Entities.Customers customers = new Debugging.Entities.Customers();
	
	customers.Address=address;
	customers.City=city;
	customers.CompanyName=companyname;
	customers.ContactName=contactname;
	customers.ContactTitle=contacttitle;
	customers.Country=country;
	customers.CustomerID=customerid;
	customers.Fax=fax;
	customers.Phone=phone;
	customers.PostalCode=postalcode;
	customers.Region=region;
	return customers;
}
#endregion
	
	#region Constructors
		/// <summary>
/// Default constructor for the Debugging.Entities.Customers object.
/// </summary>
public Customers()
{
	this.entityData = new CustomersEntityData();
	// All eleven fields in the snapshot start as null.
	this._originalData = new CustomersEntityData();
}

/// <summary>
/// Constructor for the Debugging.Entities.Customers object.
/// </summary>
/// <param name="address">
/// A Customers.Address value.
/// </param>
/// <param name="city">
/// A Customers.City value.
/// </param>
/// <param name="companyname">
/// A Customers.CompanyName value.
/// </param>
/// <param name="contactname">
/// A Customers.ContactName value.
/// </param>
/// <param name="contacttitle">
/// A Customers.ContactTitle value.
/// </param>
/// <param name="country">
/// A Customers.Country value.
/// </param>
/// <param name="customerid">
/// A Customers.CustomerID value.
/// </param>
/// <param name="fax">
/// A Customers.Fax value.
/// </param>
/// <param name="phone">
/// A Customers.Phone value.
/// </param>
/// <param name="postalcode">
/// A Customers.PostalCode value.
/// </param>
/// <param name="region">
/// A Customers.Region value.
/// </param>
public Customers(System.String address,System.String city,System.String companyname,System.String contactname,System.String contacttitle,System.String country,System.String customerid,System.String fax,System.String phone,System.String postalcode,System.String region)
{
	this.entityData = new CustomersEntityData();
	this._originalData = new CustomersEntityData();
	

	// The setters run in this order, so property-changed events fire in parameter order for
	// non-null values.
	this.Address = address;
	this.City = city;
	this.CompanyName = companyname;
	this.ContactName = contactname;
	this.ContactTitle = contacttitle;
	this.Country = country;
	this.CustomerID = customerid;
	this.Fax = fax;
	this.Phone = phone;
	this.PostalCode = postalcode;
	this.Region = region;
}
#endregion
	
	#region Public Properties
				
#region Customers Properties

		/// <summary>
/// There are no comments for Address in the schema.
/// </summary>

		
		public System.String  Address {
			get{return entityData.Address;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.Address == value) return;
				entityData.Address = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("Address");
			}
		}
		/// <summary>
/// There are no comments for City in the schema.
/// </summary>

		
		public System.String  City {
			get{return entityData.City;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.City == value) return;
				entityData.City = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("City");
			}
		}
		/// <summary>
/// There are no comments for CompanyName in the schema.
/// </summary>

		
		public System.String  CompanyName {
			get{return entityData.CompanyName;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.CompanyName == value) return;
				entityData.CompanyName = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("CompanyName");
			}
		}
		/// <summary>
/// There are no comments for ContactName in the schema.
/// </summary>

		
		public System.String  ContactName {
			get{return entityData.ContactName;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.ContactName == value) return;
				entityData.ContactName = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("ContactName");
			}
		}
		/// <summary>
/// There are no comments for ContactTitle in the schema.
/// </summary>

		
		public System.String  ContactTitle {
			get{return entityData.ContactTitle;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.ContactTitle == value) return;
				entityData.ContactTitle = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("ContactTitle");
			}
		}
		/// <summary>
/// There are no comments for Country in the schema.
/// </summary>

		
		public System.String  Country {
			get{return entityData.Country;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.Country == value) return;
				entityData.Country = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("Country");
			}
		}
		/// <summary>
/// There are no comments for CustomerID in the schema.
/// </summary>

		
		public System.String  CustomerID {
			get{return entityData.CustomerID;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.CustomerID == value) return;
				entityData.CustomerID = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("CustomerID");
			}
		}
		/// <summary>
/// There are no comments for Fax in the schema.
/// </summary>

		
		public System.String  Fax {
			get{return entityData.Fax;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.Fax == value) return;
				entityData.Fax = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("Fax");
			}
		}
		/// <summary>
/// There are no comments for Phone in the schema.
/// </summary>

		
		public System.String  Phone {
			get{return entityData.Phone;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.Phone == value) return;
				entityData.Phone = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("Phone");
			}
		}
		/// <summary>
/// There are no comments for PostalCode in the schema.
/// </summary>

		
		public System.String  PostalCode {
			get{return entityData.PostalCode;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.PostalCode == value) return;
				entityData.PostalCode = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("PostalCode");
			}
		}
		/// <summary>
/// There are no comments for Region in the schema.
/// </summary>

		
		public System.String  Region {
			get{return entityData.Region;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.Region == value) return;
				entityData.Region = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("Region");
			}
		}
		#endregion
		
		#region Source Data Columns

		#endregion
		
		#region Associations
		/// <summary>
/// Represents the child CustomerCustomerDemo objects for the 
/// Debugging.Entities.Customers CustomerID Property.
/// </summary>
public Collection<CustomerCustomerDemo> MyCustomerCustomerDemoCollection
{
	// The getter never returns null, because the data object creates an empty collection on first
	// read.
	get{return entityData.MyCustomerCustomerDemoCollection;}
	// Replaces only the current data's collection; the snapshot keeps its own until AcceptChanges.
	set{entityData.MyCustomerCustomerDemoCollection=value;}
}
/// <summary>
/// Represents the child Orders objects for the 
/// Debugging.Entities.Customers CustomerID Property.
/// </summary>
public Collection<Orders> MyOrdersCollection
{
	// Created on demand like the demographics collection, so it is never null when read.
	get{return entityData.MyOrdersCollection;}
	set{entityData.MyOrdersCollection=value;}
}

		#endregion
	#endregion
	
	#region Public Methods
				/// <summary>
				/// Returns the live snapshot, not a copy, so edits through it change the baseline.
				/// </summary>
				public CustomersEntityData OriginalData{
		get{
			return this._originalData;
		}
	}

	/// <summary>
	/// Deep copy: both snapshots, including every child CustomerCustomerDemo and Orders, are
	/// duplicated for the new instance.
	/// </summary>
	public Customers Copy(){
		Customers target = new Customers();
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
		// A copy, so the baseline does not track later edits; the child collections are copied as
		// well.
		this._originalData = this.entityData.Copy();
		this._entityState = EntityState.Unchanged;
	}

	public override void CancelChanges()
	{
		// Undo restores scalars and both child collections from the snapshot and sets the state to
		// Unchanged.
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
		// Short-circuits: once a field differs, the later comparisons are skipped.
		IsDataChanged = IsDataChanged || this.entityData.Address!=this._originalData.Address;
		IsDataChanged = IsDataChanged || this.entityData.City!=this._originalData.City;
		IsDataChanged = IsDataChanged || this.entityData.CompanyName!=this._originalData.CompanyName;
		IsDataChanged = IsDataChanged || this.entityData.ContactName!=this._originalData.ContactName;
		IsDataChanged = IsDataChanged || this.entityData.ContactTitle!=this._originalData.ContactTitle;
		IsDataChanged = IsDataChanged || this.entityData.Country!=this._originalData.Country;
		// The key field counts as an ordinary change here, just like the descriptive fields.
		IsDataChanged = IsDataChanged || this.entityData.CustomerID!=this._originalData.CustomerID;
		IsDataChanged = IsDataChanged || this.entityData.Fax!=this._originalData.Fax;
		IsDataChanged = IsDataChanged || this.entityData.Phone!=this._originalData.Phone;
		IsDataChanged = IsDataChanged || this.entityData.PostalCode!=this._originalData.PostalCode;
		IsDataChanged = IsDataChanged || this.entityData.Region!=this._originalData.Region;
		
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
	    // Names appear in field declaration order; the child collections are never included.
	    Collection<string> changedProperties = new Collection<string>();
		if(this.entityData.Address!=this._originalData.Address)
			changedProperties.Add("Address");
		if(this.entityData.City!=this._originalData.City)
			changedProperties.Add("City");
		if(this.entityData.CompanyName!=this._originalData.CompanyName)
			changedProperties.Add("CompanyName");
		if(this.entityData.ContactName!=this._originalData.ContactName)
			changedProperties.Add("ContactName");
		if(this.entityData.ContactTitle!=this._originalData.ContactTitle)
			changedProperties.Add("ContactTitle");
		if(this.entityData.Country!=this._originalData.Country)
			changedProperties.Add("Country");
		if(this.entityData.CustomerID!=this._originalData.CustomerID)
			changedProperties.Add("CustomerID");
		if(this.entityData.Fax!=this._originalData.Fax)
			changedProperties.Add("Fax");
		if(this.entityData.Phone!=this._originalData.Phone)
			changedProperties.Add("Phone");
		if(this.entityData.PostalCode!=this._originalData.PostalCode)
			changedProperties.Add("PostalCode");
		if(this.entityData.Region!=this._originalData.Region)
			changedProperties.Add("Region");
		
		return changedProperties;
		
	}

	/// <summary>
	/// Compares two instances of Customers.
	/// </summary>
	/// <returns>
	/// Returns true if the passed value has same values as current instance, otherwise false
	/// </returns>
	public bool Equals(Customers obj)
	{
				// Field-by-field value comparison that stops at the first mismatch. A null obj
				// throws, and collections are not compared.
				if(obj.Address != this.Address)	return false;
		if(obj.City != this.City)	return false;
		if(obj.CompanyName != this.CompanyName)	return false;
		if(obj.ContactName != this.ContactName)	return false;
		if(obj.ContactTitle != this.ContactTitle)	return false;
		if(obj.Country != this.Country)	return false;
		if(obj.CustomerID != this.CustomerID)	return false;
		if(obj.Fax != this.Fax)	return false;
		if(obj.Phone != this.Phone)	return false;
		if(obj.PostalCode != this.PostalCode)	return false;
		if(obj.Region != this.Region)	return false;
		
		
		return true;
	}
	/// <summary>
	/// Compares an instance of Customers with its original data.
	/// </summary>
	/// <returns>
	/// Returns true if the passed value contains same data as the Original Values, otherwise false
	/// </returns>
	public bool EqualOriginal(Customers obj)
	{
				// Compares obj's current values with this instance's accepted snapshot.
				if(obj.Address != this._originalData.Address)	return false;
		if(obj.City != this._originalData.City)	return false;
		if(obj.CompanyName != this._originalData.CompanyName)	return false;
		if(obj.ContactName != this._originalData.ContactName)	return false;
		if(obj.ContactTitle != this._originalData.ContactTitle)	return false;
		if(obj.Country != this._originalData.Country)	return false;
		if(obj.CustomerID != this._originalData.CustomerID)	return false;
		if(obj.Fax != this._originalData.Fax)	return false;
		if(obj.Phone != this._originalData.Phone)	return false;
		if(obj.PostalCode != this._originalData.PostalCode)	return false;
		if(obj.Region != this._originalData.Region)	return false;
		
		
		return true;
	}

	/// <summary>
	/// A string representation of instance of Customers.
	/// </summary>
	/// <returns>
	/// Returns the string represenation of instance of Customers
	/// </returns>
	public override string ToString()
	{
		return this.entityData.ToString();
	}
	#endregion


	
	#region Entity Data Structure
	/// <summary>
	/// Holds the data for the Debugging.Entities.Customers Entity 
	/// </summary>
	public class CustomersEntityData: ICloneable
	{
		#region Constructors
		    #endregion
		
		#region Member Variables
		public   System.String  Address;
		public   System.String  City;
		public   System.String  CompanyName;
		public   System.String  ContactName;
		public   System.String  ContactTitle;
		public   System.String  Country;
		public   System.String  CustomerID;
		public   System.String  Fax;
		public   System.String  Phone;
		public   System.String  PostalCode;
		public   System.String  Region;


		/// <summary>
		/// Stays null until first read through the property below.
		/// </summary>
		private	   Collection< Debugging.Entities.CustomerCustomerDemo > _MyCustomerCustomerDemoCollection;
		private	   Collection< Debugging.Entities.Orders > _MyOrdersCollection;

		#endregion

		#region Properties
		public Collection<Debugging.Entities.CustomerCustomerDemo> MyCustomerCustomerDemoCollection{
			get { 
				// Lazy creation means callers and Copy need no null checks.
				if( _MyCustomerCustomerDemoCollection == null){
					_MyCustomerCustomerDemoCollection = new Collection< Debugging.Entities.CustomerCustomerDemo >();
				}
				return _MyCustomerCustomerDemoCollection;
			}
			set{ _MyCustomerCustomerDemoCollection = value; }
		}
		public Collection<Debugging.Entities.Orders> MyOrdersCollection{
			get { 
				// Same lazy creation as the demographics collection.
				if( _MyOrdersCollection == null){
					_MyOrdersCollection = new Collection< Debugging.Entities.Orders >();
				}
				return _MyOrdersCollection;
			}
			set{ _MyOrdersCollection = value; }
		}
		#endregion
		
		#region Methods
		
		public CustomersEntityData Copy(){
			CustomersEntityData target = new CustomersEntityData();
		target.Address=this.Address;
		target.City=this.City;
		target.CompanyName=this.CompanyName;
		target.ContactName=this.ContactName;
		target.ContactTitle=this.ContactTitle;
		target.Country=this.Country;
		target.CustomerID=this.CustomerID;
		target.Fax=this.Fax;
		target.Phone=this.Phone;
		target.PostalCode=this.PostalCode;
		target.Region=this.Region;

			// Reading the property creates the source collection when it is empty, so Copy never
			// meets a null.
			foreach(Debugging.Entities.CustomerCustomerDemo tmp in this.MyCustomerCustomerDemoCollection)
			{
			    // Each child is copied, so the two entities never share child instances.
			    target.MyCustomerCustomerDemoCollection.Add(tmp.Copy());
			}
			// Orders are copied one by one in the same way, keeping their order.
			foreach(Debugging.Entities.Orders tmp in this.MyOrdersCollection)
			{
			    target.MyOrdersCollection.Add(tmp.Copy());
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
		// Null fields are left out of the output, so null and an empty string give different text.
		if(this.Address!=null)
			values.AppendFormat("<Address>{0}</Address>{1}",this.Address.ToString() , Environment.NewLine);
		if(this.City!=null)
			values.AppendFormat("<City>{0}</City>{1}",this.City.ToString() , Environment.NewLine);
		if(this.CompanyName!=null)
			values.AppendFormat("<CompanyName>{0}</CompanyName>{1}",this.CompanyName.ToString() , Environment.NewLine);
		if(this.ContactName!=null)
			values.AppendFormat("<ContactName>{0}</ContactName>{1}",this.ContactName.ToString() , Environment.NewLine);
		if(this.ContactTitle!=null)
			values.AppendFormat("<ContactTitle>{0}</ContactTitle>{1}",this.ContactTitle.ToString() , Environment.NewLine);
		if(this.Country!=null)
			values.AppendFormat("<Country>{0}</Country>{1}",this.Country.ToString() , Environment.NewLine);
		if(this.CustomerID!=null)
			values.AppendFormat("<CustomerID>{0}</CustomerID>{1}",this.CustomerID.ToString() , Environment.NewLine);
		if(this.Fax!=null)
			values.AppendFormat("<Fax>{0}</Fax>{1}",this.Fax.ToString() , Environment.NewLine);
		if(this.Phone!=null)
			values.AppendFormat("<Phone>{0}</Phone>{1}",this.Phone.ToString() , Environment.NewLine);
		if(this.PostalCode!=null)
			values.AppendFormat("<PostalCode>{0}</PostalCode>{1}",this.PostalCode.ToString() , Environment.NewLine);
		if(this.Region!=null)
			values.AppendFormat("<Region>{0}</Region>{1}",this.Region.ToString() , Environment.NewLine);
		
		return values.ToString();
		}
		#endregion
		
	}
	#endregion
	
}
#endregion
}
