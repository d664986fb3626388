using System;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.ObjectModel;


namespace Debugging.Entities
{
	/// <summary>
	/// Holds two data snapshots: entityData is the live values and _originalData the values as last
	/// accepted. Comparing the two drives HasDataChanged and ChangedProperties.
	/// </summary>
	public class Suppliers : Entity,  ICloneable
	{
		private SuppliersEntityData entityData;
		private SuppliersEntityData _originalData;

		public Suppliers ()
		{
			// Both snapshots start empty, so a new instance compares its values against all-null
			// strings and a zero SupplierID.
			entityData = new SuppliersEntityData();
			_originalData = new SuppliersEntityData();
		}

		//
		// Constructor completeing all mandatory fields
		public Suppliers (
			string address
			, string city
			, string companyname
			, string contactname
			, string contacttitle
			, string country
			, string fax
			, string homepage
			, string phone
			, string postalcode
			, string region
			, int supplierid
			)
		{
			// Both snapshots must exist before the property setters below run, since each setter
			// reads entityData.
			entityData = new SuppliersEntityData();
			_originalData = new SuppliersEntityData();
			// Assigning through the properties raises PropertyChanged per field, but EntityState
			// stays Added because the setters only change state from Unchanged.
			Address = address;
			City = city;
			CompanyName = companyname;
			ContactName = contactname;
			ContactTitle = contacttitle;
			Country = country;
			Fax = fax;
			HomePage = homepage;
			Phone = phone;
			PostalCode = postalcode;
			Region = region;
			SupplierID = supplierid;
		}

		//
		// Factory style function which returns a newly instantiated objects
		// with mandatory data supplied
		public static Suppliers CreateSuppliers(
				string address
				, string city
				, string companyname
				, string contactname
				, string contacttitle
				, string country
				, string fax
				, string homepage
				, string phone
				, string postalcode
				, string region
				, int supplierid
				)
		{
			// Produces the same result as the parameterised constructor, including the Added state
			// and one notification per field that differs from its default.
			Suppliers newSuppliers = new Suppliers();
			newSuppliers.Address = address;
			newSuppliers.City = city;
			newSuppliers.CompanyName = companyname;
			newSuppliers.ContactName = contactname;
			newSuppliers.ContactTitle = contacttitle;
			newSuppliers.Country = country;
			newSuppliers.Fax = fax;
			newSuppliers.HomePage = homepage;
			newSuppliers.Phone = phone;
			newSuppliers.PostalCode = postalcode;
			newSuppliers.Region = region;
			newSuppliers.SupplierID = supplierid;
			return newSuppliers;
		}	
		
		#region Object Access/Property Viewers
		
		public string Address
		{
			get
			{
				return entityData.Address;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.Address == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.Address = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				// Raised after the value and state are updated, so listeners read the new value
				// and the new state.
				OnPropertyChanged("Address");
			}
		}
		
		public string City
		{
			get
			{
				return entityData.City;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.City == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.City = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("City");
			}
		}
		
		public string CompanyName
		{
			get
			{
				return entityData.CompanyName;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.CompanyName == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.CompanyName = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("CompanyName");
			}
		}
		
		public string ContactName
		{
			get
			{
				return entityData.ContactName;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.ContactName == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.ContactName = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("ContactName");
			}
		}
		
		public string ContactTitle
		{
			get
			{
				return entityData.ContactTitle;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.ContactTitle == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.ContactTitle = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("ContactTitle");
			}
		}
		
		public string Country
		{
			get
			{
				return entityData.Country;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.Country == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.Country = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("Country");
			}
		}
		
		public string Fax
		{
			get
			{
				return entityData.Fax;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.Fax == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.Fax = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("Fax");
			}
		}
		
		public string HomePage
		{
			get
			{
				return entityData.HomePage;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.HomePage == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.HomePage = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("HomePage");
			}
		}
		
		public string Phone
		{
			get
			{
				return entityData.Phone;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.Phone == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.Phone = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("Phone");
			}
		}
		
		public string PostalCode
		{
			get
			{
				return entityData.PostalCode;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.PostalCode == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.PostalCode = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("PostalCode");
			}
		}
		
		public string Region
		{
			get
			{
				return entityData.Region;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.Region == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.Region = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("Region");
			}
		}
		
		public int SupplierID
		{
			get
			{
				return entityData.SupplierID;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.SupplierID == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.SupplierID = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("SupplierID");
			}
		}
		
		//Navigation Properties
		
		public Collection<Products> MyProductsCollection
		{
			// Not part of change tracking: replacing or editing this collection never changes
			// EntityState, raises no event, and is ignored by HasDataChanged and
			// ChangedProperties.
			get { return entityData.MyProductsCollection; }
			set { entityData.MyProductsCollection = value; }
		}
		

		#endregion

		//
		// Provide read-only access to the original data object
		// User can use these to compare current values to original values
		public SuppliersEntityData OriginalData
		{
			// Returns the live snapshot object rather than a copy, so writing to its public fields
			// alters what later comparisons treat as original.
			get { return _originalData; }
		}

		//
		// Copy function creates an exact copy of the current entity
		public Suppliers Copy()
		{
			// The copy starts in the Added state and with no listeners or Tag, since only the two
			// data snapshots are carried over.
			Suppliers copy = new Suppliers();
			//Copy entity data from current object
			copy.entityData = entityData.Copy();
			
			//Copy original data
			copy._originalData = _originalData.Copy();
			
			return copy;
		}

		//
		// Clone method creates copy of current entity,
		// but typed to object so that it can be used for collection
		// cloning and other internal framework +uses
		public Object Clone()
		{
			return this.Copy();
		}

		//
		// Accepts the changes made to this object
		// Done by resetting the EntityState property and replacing the
		// Original data object with the current data object
		
		public override void AcceptChanges()
		{
			//Replace Original data with current data
			_originalData = entityData.Copy();
			// Runs after the snapshot so that HasDataChanged is false right afterwards. No
			// PropertyChanged event is raised here.
			_entityState = EntityState.Unchanged;
		}

		//
		// Cancels the changes made to this object.
		// This is done by nulling out the current data object (EntityData),
		// and placing a copy of the Original data object (OriginalData)
		// back into the current data object (EntityData)
		
		public override void CancelChanges()
		{
			//Replace current data with Original data
			entityData = _originalData.Copy();
			// Any references callers kept to the old MyProductsCollection keep pointing at the
			// discarded data, not at the restored copy. No PropertyChanged event is raised.
			_entityState = EntityState.Unchanged;
		}

		//
		// This function compares the current values of the object with the
		// Original data values and returns false if all values are identical
		// It returns true if any value differs.
		
		public override bool HasDataChanged()
		{
			// Collections are not compared, only the twelve scalar fields.
			bool hasChanged = false;
			
			//Compare all data fields with corresponding fields in Original object
			hasChanged = hasChanged || (entityData.Address != _originalData.Address);
			hasChanged = hasChanged || (entityData.City != _originalData.City);
			hasChanged = hasChanged || (entityData.CompanyName != _originalData.CompanyName);
			hasChanged = hasChanged || (entityData.ContactName != _originalData.ContactName);
			hasChanged = hasChanged || (entityData.ContactTitle != _originalData.ContactTitle);
			hasChanged = hasChanged || (entityData.Country != _originalData.Country);
			hasChanged = hasChanged || (entityData.Fax != _originalData.Fax);
			hasChanged = hasChanged || (entityData.HomePage != _originalData.HomePage);
			hasChanged = hasChanged || (entityData.Phone != _originalData.Phone);
			hasChanged = hasChanged || (entityData.PostalCode != _originalData.PostalCode);
			hasChanged = hasChanged || (entityData.Region != _originalData.Region);
			hasChanged = hasChanged || (entityData.SupplierID != _originalData.SupplierID);
			
			return hasChanged;
		}

		//
		// This function compares the current values of the object with the
		// Original data values and returns names of all properties that have been changed
		
		public override Collection<string> ChangedProperties()
		{
			// Names come back in declaration order and hold at most one entry per field; if
			// nothing differs the collection is empty, not null.
			Collection<String> changedProps = new Collection<string>();
			
			//Compare all data fields with corresponding fields in Original object
			// and save property name if marked as changed
			
			if (entityData.Address != _originalData.Address)
				changedProps.Add("Address");
			
			if (entityData.City != _originalData.City)
				changedProps.Add("City");
			
			if (entityData.CompanyName != _originalData.CompanyName)
				changedProps.Add("CompanyName");
			
			if (entityData.ContactName != _originalData.ContactName)
				changedProps.Add("ContactName");
			
			if (entityData.ContactTitle != _originalData.ContactTitle)
				changedProps.Add("ContactTitle");
			
			if (entityData.Country != _originalData.Country)
				changedProps.Add("Country");
			
			if (entityData.Fax != _originalData.Fax)
				changedProps.Add("Fax");
			
			if (entityData.HomePage != _originalData.HomePage)
				changedProps.Add("HomePage");
			
			if (entityData.Phone != _originalData.Phone)
				changedProps.Add("Phone");
			
			if (entityData.PostalCode != _originalData.PostalCode)
				changedProps.Add("PostalCode");
			
			if (entityData.Region != _originalData.Region)
				changedProps.Add("Region");
			
			if (entityData.SupplierID != _originalData.SupplierID)
				changedProps.Add("SupplierID");
			
			return changedProps;
		}

		//
		// Compares one data object with another and returns
		// true if all values are the same
		public bool Equals( Suppliers obj )
		{
		
			// obj's current values are compared with this instance's current values. The states,
			// original data and collections do not take part.
			if (obj.Address != this.Address)
				return false;
			if (obj.City != this.City)
				return false;
			if (obj.CompanyName != this.CompanyName)
				return false;
			if (obj.ContactName != this.ContactName)
				return false;
			if (obj.ContactTitle != this.ContactTitle)
				return false;
			if (obj.Country != this.Country)
				return false;
			if (obj.Fax != this.Fax)
				return false;
			if (obj.HomePage != this.HomePage)
				return false;
			if (obj.Phone != this.Phone)
				return false;
			if (obj.PostalCode != this.PostalCode)
				return false;
			if (obj.Region != this.Region)
				return false;
			if (obj.SupplierID != this.SupplierID)
				return false;
		
			return true;
		}

		//
		// Compares the Original Data object of this instance with the Original Data object
		// of another entity and returnes true if all values are the same
		
		public bool EqualOriginal(Suppliers obj)
		{
		
			// obj's current values are compared with this instance's original snapshot, not with
			// obj's own original data.
			if (obj.Address != _originalData.Address)
				return false;
			if (obj.City != _originalData.City)
				return false;
			if (obj.CompanyName != _originalData.CompanyName)
				return false;
			if (obj.ContactName != _originalData.ContactName)
				return false;
			if (obj.ContactTitle != _originalData.ContactTitle)
				return false;
			if (obj.Country != _originalData.Country)
				return false;
			if (obj.Fax != _originalData.Fax)
				return false;
			if (obj.HomePage != _originalData.HomePage)
				return false;
			if (obj.Phone != _originalData.Phone)
				return false;
			if (obj.PostalCode != _originalData.PostalCode)
				return false;
			if (obj.Region != _originalData.Region)
				return false;
			if (obj.SupplierID != _originalData.SupplierID)
				return false;		
			
			return true;
		}
		
		/// <summary>
		/// Output lists the current values, not the original snapshot.
		/// </summary>
		public override string ToString()
		{
			//Call ToString() of internal data object
			return entityData.ToString();
		}

		public class SuppliersEntityData : ICloneable
		{
			
			public string Address;
			public string City;
			public string CompanyName;
			public string ContactName;
			public string ContactTitle;
			public string Country;
			public string Fax;
			public string HomePage;
			public string Phone;
			public string PostalCode;
			public string Region;
			public int SupplierID;
			private Collection<Products> _MyProductsCollection;
			public Collection<Products> MyProductsCollection
			{
				get 
				{
					// Created lazily on first read, so the getter never returns null unless null
					// was assigned through the setter.
					if (_MyProductsCollection == null)
						_MyProductsCollection = new Collection<Products>();
					return _MyProductsCollection; 
				}
				// The setter stores the given reference as is, with no copy.
				set { _MyProductsCollection = value; }
			}

			public SuppliersEntityData Copy()
			{
				SuppliersEntityData copy = new SuppliersEntityData();
				
				copy.Address = this.Address;
				copy.City = this.City;
				copy.CompanyName = this.CompanyName;
				copy.ContactName = this.ContactName;
				copy.ContactTitle = this.ContactTitle;
				copy.Country = this.Country;
				copy.Fax = this.Fax;
				copy.HomePage = this.HomePage;
				copy.Phone = this.Phone;
				copy.PostalCode = this.PostalCode;
				copy.Region = this.Region;
				copy.SupplierID = this.SupplierID;
				
				// Collection property MyProductsCollection being copied
				foreach (Products item in this.MyProductsCollection)
				{
					copy.MyProductsCollection.Add(item.Copy());
				}
				
				return copy;
			}

			public Object Clone()
			{
				return this.Copy();
			}

			public override string ToString()
			{
				StringBuilder buffer = new StringBuilder();
				
				// Null strings are left out entirely, so a missing element means null while an
				// empty element means an empty string.
				if (this.Address != null)
					buffer.AppendFormat("<Address>{0}</Address>{1}", this.Address.ToString(), Environment.NewLine);
				
				if (this.City != null)
					buffer.AppendFormat("<City>{0}</City>{1}", this.City.ToString(), Environment.NewLine);
				
				if (this.CompanyName != null)
					buffer.AppendFormat("<CompanyName>{0}</CompanyName>{1}", this.CompanyName.ToString(), Environment.NewLine);
				
				if (this.ContactName != null)
					buffer.AppendFormat("<ContactName>{0}</ContactName>{1}", this.ContactName.ToString(), Environment.NewLine);
				
				if (this.ContactTitle != null)
					buffer.AppendFormat("<ContactTitle>{0}</ContactTitle>{1}", this.ContactTitle.ToString(), Environment.NewLine);
				
				if (this.Country != null)
					buffer.AppendFormat("<Country>{0}</Country>{1}", this.Country.ToString(), Environment.NewLine);
				
				if (this.Fax != null)
					buffer.AppendFormat("<Fax>{0}</Fax>{1}", this.Fax.ToString(), Environment.NewLine);
				
				if (this.HomePage != null)
					buffer.AppendFormat("<HomePage>{0}</HomePage>{1}", this.HomePage.ToString(), Environment.NewLine);
				
				if (this.Phone != null)
					buffer.AppendFormat("<Phone>{0}</Phone>{1}", this.Phone.ToString(), Environment.NewLine);
				
				if (this.PostalCode != null)
					buffer.AppendFormat("<PostalCode>{0}</PostalCode>{1}", this.PostalCode.ToString(), Environment.NewLine);
				
				if (this.Region != null)
					buffer.AppendFormat("<Region>{0}</Region>{1}", this.Region.ToString(), Environment.NewLine);
				
				// Written unconditionally because an int cannot be null; a value of 0 still
				// appears.
				buffer.AppendFormat("<SupplierID>{0}</SupplierID>{1}", this.SupplierID.ToString(), Environment.NewLine);
				
				return buffer.ToString();
			}

		}
	}
}
