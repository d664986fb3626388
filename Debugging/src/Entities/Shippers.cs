using System;
using System.Text;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.ObjectModel;


namespace Debugging.Entities
{
	/// <summary>
	/// Same tracking scheme as Suppliers: live entityData against an _originalData snapshot, with
	/// EntityState moving from Unchanged to Changed on the first differing assignment.
	/// </summary>
	public class Shippers : Entity,  ICloneable
	{
		private ShippersEntityData entityData;
		private ShippersEntityData _originalData;

		public Shippers ()
		{
			entityData = new ShippersEntityData();
			_originalData = new ShippersEntityData();
		}

		//
		// Constructor completeing all mandatory fields
		public Shippers (
			string companyname
			, string phone
			, int shipperid
			)
		{
			// Both snapshots must exist before the setters below read entityData; the state stays
			// Added after this constructor runs.
			entityData = new ShippersEntityData();
			_originalData = new ShippersEntityData();
			CompanyName = companyname;
			Phone = phone;
			ShipperID = shipperid;
		}

		//
		// Factory style function which returns a newly instantiated objects
		// with mandatory data supplied
		public static Shippers CreateShippers(
				string companyname
				, string phone
				, int shipperid
				)
		{
			// Same result as the three-argument constructor, including the Added state.
			Shippers newShippers = new Shippers();
			newShippers.CompanyName = companyname;
			newShippers.Phone = phone;
			newShippers.ShipperID = shipperid;
			return newShippers;
		}	
		
		#region Object Access/Property Viewers
		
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
		
		public int ShipperID
		{
			get
			{
				return entityData.ShipperID;
			}
			
			set
			{
				//State assignment only occurs if data is different
				bool isDifferent = !(entityData.ShipperID == value);
				
				if (isDifferent == false)
					return;			
				
				entityData.ShipperID = value;
				
				//Calculate row state
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				
				OnPropertyChanged("ShipperID");
			}
		}
		
		//Navigation Properties
		
		public Collection<Orders> MyOrdersCollection
		{
			// The orders collection is outside change tracking: assigning or editing it does not
			// change EntityState, raises no event, and is not compared.
			get { return entityData.MyOrdersCollection; }
			set { entityData.MyOrdersCollection = value; }
		}
		

		#endregion

		//
		// Provide read-only access to the original data object
		// User can use these to compare current values to original values
		public ShippersEntityData OriginalData
		{
			// The snapshot itself is returned, so writing to its public fields moves the baseline
			// used by the comparisons.
			get { return _originalData; }
		}

		//
		// Copy function creates an exact copy of the current entity
		public Shippers Copy()
		{
			// Only the data snapshots are copied, so the copy is Added and has no listeners or
			// Tag.
			Shippers copy = new Shippers();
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
			// Set after the snapshot so that HasDataChanged reports false right away. No
			// PropertyChanged event is raised.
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
			// References held earlier to MyOrdersCollection now point at the replaced data. No
			// event is raised here.
			_entityState = EntityState.Unchanged;
		}

		//
		// This function compares the current values of the object with the
		// Original data values and returns false if all values are identical
		// It returns true if any value differs.
		
		public override bool HasDataChanged()
		{
			bool hasChanged = false;
			
			//Compare all data fields with corresponding fields in Original object
			hasChanged = hasChanged || (entityData.CompanyName != _originalData.CompanyName);
			hasChanged = hasChanged || (entityData.Phone != _originalData.Phone);
			hasChanged = hasChanged || (entityData.ShipperID != _originalData.ShipperID);
			
			return hasChanged;
		}

		//
		// This function compares the current values of the object with the
		// Original data values and returns names of all properties that have been changed
		
		public override Collection<string> ChangedProperties()
		{
			// Names are returned in field order; an empty collection means no scalar field
			// differs.
			Collection<String> changedProps = new Collection<string>();
			
			//Compare all data fields with corresponding fields in Original object
			// and save property name if marked as changed
			
			if (entityData.CompanyName != _originalData.CompanyName)
				changedProps.Add("CompanyName");
			
			if (entityData.Phone != _originalData.Phone)
				changedProps.Add("Phone");
			
			if (entityData.ShipperID != _originalData.ShipperID)
				changedProps.Add("ShipperID");
			
			return changedProps;
		}

		//
		// Compares one data object with another and returns
		// true if all values are the same
		public bool Equals( Shippers obj )
		{
		
			// Only current scalar values are compared; states, originals and orders take no part.
			if (obj.CompanyName != this.CompanyName)
				return false;
			if (obj.Phone != this.Phone)
				return false;
			if (obj.ShipperID != this.ShipperID)
				return false;
		
			return true;
		}

		//
		// Compares the Original Data object of this instance with the Original Data object
		// of another entity and returnes true if all values are the same
		
		public bool EqualOriginal(Shippers obj)
		{
		
			// obj's current values are checked against this instance's original snapshot.
			if (obj.CompanyName != _originalData.CompanyName)
				return false;
			if (obj.Phone != _originalData.Phone)
				return false;
			if (obj.ShipperID != _originalData.ShipperID)
				return false;		
			
			return true;
		}
		
		public override string ToString()
		{
			//Call ToString() of internal data object
			return entityData.ToString();
		}

		public class ShippersEntityData : ICloneable
		{
			
			public string CompanyName;
			public string Phone;
			public int ShipperID;
			private Collection<Orders> _MyOrdersCollection;
			public Collection<Orders> MyOrdersCollection
			{
				get 
				{
					// Created on first read, so the getter returns null only after null has been
					// assigned.
					if (_MyOrdersCollection == null)
						_MyOrdersCollection = new Collection<Orders>();
					return _MyOrdersCollection; 
				}
				set { _MyOrdersCollection = value; }
			}

			public ShippersEntityData Copy()
			{
				ShippersEntityData copy = new ShippersEntityData();
				
				copy.CompanyName = this.CompanyName;
				copy.Phone = this.Phone;
				copy.ShipperID = this.ShipperID;
				
				// Collection property MyOrdersCollection being copied
				foreach (Orders item in this.MyOrdersCollection)
				{
					copy.MyOrdersCollection.Add(item.Copy());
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
				
				// A null field is left out, while an empty string still produces an element.
				// Values are not escaped.
				if (this.CompanyName != null)
					buffer.AppendFormat("<CompanyName>{0}</CompanyName>{1}", this.CompanyName.ToString(), Environment.NewLine);
				
				if (this.Phone != null)
					buffer.AppendFormat("<Phone>{0}</Phone>{1}", this.Phone.ToString(), Environment.NewLine);
				
				buffer.AppendFormat("<ShipperID>{0}</ShipperID>{1}", this.ShipperID.ToString(), Environment.NewLine);
				
				return buffer.ToString();
			}

		}
	}
}
