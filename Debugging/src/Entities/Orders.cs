/*
 * Holds one order row as an entity that tracks its own edits. Current values live in entityData
 * and a snapshot lives in _originalData. Each scalar setter writes only to entityData, ignores a
 * value equal to the current one, moves the state from Unchanged to Changed and raises a change
 * notification. AcceptChanges copies the current values into the snapshot and CancelChanges copies
 * the snapshot back, while HasDataChanged and ChangedProperties compare the fourteen scalar fields
 * of the two. Copy and Clone duplicate both data objects deeply through OrdersEntityData.Copy,
 * including the related customer, employee, shipper and detail objects.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

namespace Debugging.Entities
{      
   /// <summary>
   /// This object represents the properties and methods of a Orders.
   /// </summary>
    [SerializableAttribute] 
    public class Orders : Entity, ICloneable
    {
	    #region Variables
        /// <summary>
        /// Working copy that every property reads and writes; CancelChanges and Copy replace it
        /// wholesale.
        /// </summary>
        private OrdersEntityData entityData; 
        /// <summary>
        /// Snapshot that HasDataChanged, ChangedProperties and EqualOriginal compare against; only
        /// AcceptChanges and Copy replace it, and a new instance starts with default values (null
        /// strings, null nullables, OrderID 0).
        /// </summary>
        private OrdersEntityData _originalData; 		
		#endregion
		
		#region Constructors
        /// <summary>
        /// Both data objects start empty and separate, so later edits to the working copy do not
        /// reach the snapshot.
        /// </summary>
        public Orders()
        {
        entityData = new OrdersEntityData();
        _originalData = new OrdersEntityData();
        } 
        
        /// <summary>
        /// Values go through the public setters into entityData only, so the snapshot keeps its
        /// defaults: with orderid 5, OrderID stays 0 in _originalData and ChangedProperties lists
        /// it until AcceptChanges is called. The setters also raise change notifications and may
        /// move the state from Unchanged.
        /// </summary>
        public Orders(String customerid, int? employeeid, decimal? freight, DateTime? orderdate, int orderid, DateTime? requireddate, String shipaddress, String shipcity, String shipcountry, String shipname, DateTime? shippeddate, String shippostalcode, String shipregion, int? shipvia) : this()
        {
            this.CustomerID = customerid;
            this.EmployeeID = employeeid;
            this.Freight = freight;
            this.OrderDate = orderdate;
            this.OrderID = orderid;
            this.RequiredDate = requireddate;
            this.ShipAddress = shipaddress;
            this.ShipCity = shipcity;
            this.ShipCountry = shipcountry;
            this.ShipName = shipname;
            this.ShippedDate = shippeddate;
            this.ShipPostalCode = shippostalcode;
            this.ShipRegion = shipregion;
            this.ShipVia = shipvia;
        }
        
        /// <summary>
        /// Builds the same object as the fourteen-argument constructor by setting the same
        /// properties in the same order on a default instance, so the same snapshot and
        /// notification behaviour applies.
        /// </summary>
        public static Orders CreateOrders(String customerid, int? employeeid, decimal? freight, DateTime? orderdate, int orderid, DateTime? requireddate, String shipaddress, String shipcity, String shipcountry, String shipname, DateTime? shippeddate, String shippostalcode, String shipregion, int? shipvia)
        {
            Orders newOrders = new Orders();
            newOrders.CustomerID = customerid;
            newOrders.EmployeeID = employeeid;
            newOrders.Freight = freight;
            newOrders.OrderDate = orderdate;
            newOrders.OrderID = orderid;
            newOrders.RequiredDate = requireddate;
            newOrders.ShipAddress = shipaddress;
            newOrders.ShipCity = shipcity;
            newOrders.ShipCountry = shipcountry;
            newOrders.ShipName = shipname;
            newOrders.ShippedDate = shippeddate;
            newOrders.ShipPostalCode = shippostalcode;
            newOrders.ShipRegion = shipregion;
            newOrders.ShipVia = shipvia;
            return newOrders;
        } 
        #endregion
		
		#region Public Properties
		/// <summary>
		/// Pattern shared by all fourteen scalar properties: the getter reads entityData, and the
		/// setter returns early on an equal value, so assigning the same value leaves the state
		/// untouched and raises no notification.
		/// </summary>
		public  String CustomerID 
		{
			get { return entityData.CustomerID; }
			set 
			{
				// String == compares contents, so assigning an equal but separate string is
				// ignored, and null equals null.
				if (entityData.CustomerID == value) return;
				entityData.CustomerID = value;
				
				// Only Unchanged moves to Changed and any other state is left as it is, so
				// repeated edits do not alter the state again.
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				// Raised after the store and the state update, so handlers that read the property
				// see the new value.
				OnPropertyChanged("CustomerID");
			}
		}
		public  int? EmployeeID 
		{
			get { return entityData.EmployeeID; }
			set 
			{
				// Nullable comparison: null against null is equal and null against a number is
				// not, so setting null over 3 counts as a change.
				if (entityData.EmployeeID == value) return;
				entityData.EmployeeID = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("EmployeeID");
			}
		}
		public  decimal? Freight 
		{
			get { return entityData.Freight; }
			set 
			{
				if (entityData.Freight == value) return;
				entityData.Freight = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("Freight");
			}
		}
		public  DateTime? OrderDate 
		{
			get { return entityData.OrderDate; }
			set 
			{
				if (entityData.OrderDate == value) return;
				entityData.OrderDate = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("OrderDate");
			}
		}
		/// <summary>
		/// Plain int, unlike the other numeric fields, so it can never be null and defaults to 0.
		/// </summary>
		public  int OrderID 
		{
			get { return entityData.OrderID; }
			set 
			{
				if (entityData.OrderID == value) return;
				entityData.OrderID = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("OrderID");
			}
		}
		public  DateTime? RequiredDate 
		{
			get { return entityData.RequiredDate; }
			set 
			{
				if (entityData.RequiredDate == value) return;
				entityData.RequiredDate = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("RequiredDate");
			}
		}
		public  String ShipAddress 
		{
			get { return entityData.ShipAddress; }
			set 
			{
				if (entityData.ShipAddress == value) return;
				entityData.ShipAddress = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("ShipAddress");
			}
		}
		public  String ShipCity 
		{
			get { return entityData.ShipCity; }
			set 
			{
				if (entityData.ShipCity == value) return;
				entityData.ShipCity = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("ShipCity");
			}
		}
		public  String ShipCountry 
		{
			get { return entityData.ShipCountry; }
			set 
			{
				if (entityData.ShipCountry == value) return;
				entityData.ShipCountry = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("ShipCountry");
			}
		}
		public  String ShipName 
		{
			get { return entityData.ShipName; }
			set 
			{
				if (entityData.ShipName == value) return;
				entityData.ShipName = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("ShipName");
			}
		}
		public  DateTime? ShippedDate 
		{
			get { return entityData.ShippedDate; }
			set 
			{
				if (entityData.ShippedDate == value) return;
				entityData.ShippedDate = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("ShippedDate");
			}
		}
		public  String ShipPostalCode 
		{
			get { return entityData.ShipPostalCode; }
			set 
			{
				if (entityData.ShipPostalCode == value) return;
				entityData.ShipPostalCode = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("ShipPostalCode");
			}
		}
		public  String ShipRegion 
		{
			get { return entityData.ShipRegion; }
			set 
			{
				if (entityData.ShipRegion == value) return;
				entityData.ShipRegion = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("ShipRegion");
			}
		}
		public  int? ShipVia 
		{
			get { return entityData.ShipVia; }
			set 
			{
				if (entityData.ShipVia == value) return;
				entityData.ShipVia = value;
				
				if (this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
				OnPropertyChanged("ShipVia");
			}
		}
		
		/// <summary>
		/// The related-object properties write straight to entityData without the equality check,
		/// state change or notification, and HasDataChanged does not look at them.
		/// </summary>
		public  Customers CustomersSource 
		{
			get { return entityData.CustomersSource; }
			set { entityData.CustomersSource = value; }
		}
		public  Employees EmployeesSource 
		{
			get { return entityData.EmployeesSource; }
			set { entityData.EmployeesSource = value; }
		}
		public  Shippers ShippersSource 
		{
			get { return entityData.ShippersSource; }
			set { entityData.ShippersSource = value; }
		}
		/// <summary>
		/// Reading this never yields null, because OrdersEntityData creates an empty collection on
		/// first access.
		/// </summary>
		public Collection<OrderDetails> MyOrderDetailsCollection 
		{
			get { return entityData.MyOrderDetailsCollection; }
			set { entityData.MyOrderDetailsCollection = value; }
		}
		#endregion
		#region GetData/SetData Methods

		/// <summary>
		/// this property holds the unmodified Data Values as they were set from the DB in case you need to use them
		/// </summary>
		public OrdersEntityData OriginalData
		{
			// Returns the snapshot object itself, not a copy, so changing its fields changes what
			// the change checks compare against.
			get
			{
				return this._originalData;
			}
		}
		#endregion
		#region Copy Sub
		/// <summary>
		/// returns a new Copy of this object.
		/// </summary>
        public Orders Copy()
        {
            // The new instance's own empty data objects are replaced by deep copies; the entity
            // state is not copied, so the copy has whatever state a new Orders starts with.
            Orders copy = new Orders();
            copy.entityData = this.entityData.Copy();
			copy._originalData = this._originalData.Copy();
            return copy;
        }
		

		/// <summary>
		/// ICloneable member; returns the same deep copy as Copy, typed as object.
		/// </summary>
		public object Clone()
		{
			return this.Copy();
		}
		#endregion

        #region error checking routines
        public override  void AcceptChanges() 
        {    
            // A copy rather than the same reference, so later edits to entityData do not leak into
            // the snapshot; related objects and details are copied too.
            this._originalData = this.entityData.Copy();
            this._entityState = EntityState.Unchanged;
        } 
        
        public override void CancelChanges() 
        {    
            // Restoring a copy keeps the snapshot separate, so a second cancel still works. No
            // change notification is raised here, so listeners get no event for the restored
            // values.
            this.entityData = this._originalData.Copy();
            this._entityState = EntityState.Unchanged;
        } 
        
        public override bool HasDataChanged()
        {
            // Starts false and ORs in each field mismatch; once one is found, the short-circuit
            // skips the remaining comparisons. Only the fourteen scalar fields count.
            bool retval = false;
            retval = retval || !(this.entityData.CustomerID == this._originalData.CustomerID);
            retval = retval || !(this.entityData.EmployeeID == this._originalData.EmployeeID);
            retval = retval || !(this.entityData.Freight == this._originalData.Freight);
            retval = retval || !(this.entityData.OrderDate == this._originalData.OrderDate);
            retval = retval || !(this.entityData.OrderID == this._originalData.OrderID);
            retval = retval || !(this.entityData.RequiredDate == this._originalData.RequiredDate);
            retval = retval || !(this.entityData.ShipAddress == this._originalData.ShipAddress);
            retval = retval || !(this.entityData.ShipCity == this._originalData.ShipCity);
            retval = retval || !(this.entityData.ShipCountry == this._originalData.ShipCountry);
            retval = retval || !(this.entityData.ShipName == this._originalData.ShipName);
            retval = retval || !(this.entityData.ShippedDate == this._originalData.ShippedDate);
            retval = retval || !(this.entityData.ShipPostalCode == this._originalData.ShipPostalCode);
            retval = retval || !(this.entityData.ShipRegion == this._originalData.ShipRegion);
            retval = retval || !(this.entityData.ShipVia == this._originalData.ShipVia);
            return retval;
        } 
        
        public override Collection<String> ChangedProperties()
        {
            // Names are added in field order, so editing ShipVia then CustomerID yields
            // CustomerID, ShipVia; an empty collection means no scalar field differs.
            Collection<String> retval = new Collection<String>();
            if (!(this.entityData.CustomerID == this._originalData.CustomerID))
                retval.Add("CustomerID");
            if (!(this.entityData.EmployeeID == this._originalData.EmployeeID))
                retval.Add("EmployeeID");
            if (!(this.entityData.Freight == this._originalData.Freight))
                retval.Add("Freight");
            if (!(this.entityData.OrderDate == this._originalData.OrderDate))
                retval.Add("OrderDate");
            if (!(this.entityData.OrderID == this._originalData.OrderID))
                retval.Add("OrderID");
            if (!(this.entityData.RequiredDate == this._originalData.RequiredDate))
                retval.Add("RequiredDate");
            if (!(this.entityData.ShipAddress == this._originalData.ShipAddress))
                retval.Add("ShipAddress");
            if (!(this.entityData.ShipCity == this._originalData.ShipCity))
                retval.Add("ShipCity");
            if (!(this.entityData.ShipCountry == this._originalData.ShipCountry))
                retval.Add("ShipCountry");
            if (!(this.entityData.ShipName == this._originalData.ShipName))
                retval.Add("ShipName");
            if (!(this.entityData.ShippedDate == this._originalData.ShippedDate))
                retval.Add("ShippedDate");
            if (!(this.entityData.ShipPostalCode == this._originalData.ShipPostalCode))
                retval.Add("ShipPostalCode");
            if (!(this.entityData.ShipRegion == this._originalData.ShipRegion))
                retval.Add("ShipRegion");
            if (!(this.entityData.ShipVia == this._originalData.ShipVia))
                retval.Add("ShipVia");
            return retval;
        } 
        
        #endregion
        
        #region EqualsCode
        
        /// <summary>
        /// Takes a subset of a entityData Object and checks to see if it equals the current instance.
        /// </summary>
        public bool Equals(Orders obj)
        {
            // An overload taking Orders, not an override of object.Equals, so code that calls
            // object.Equals does not reach it. It compares the current values of both objects and
            // returns false at the first difference; obj must not be null, since its properties
            // are read directly.
            if (!(obj.CustomerID == this.CustomerID))
                return false;
            if (!(obj.EmployeeID == this.EmployeeID))
                return false;
            if (!(obj.Freight == this.Freight))
                return false;
            if (!(obj.OrderDate == this.OrderDate))
                return false;
            if (!(obj.OrderID == this.OrderID))
                return false;
            if (!(obj.RequiredDate == this.RequiredDate))
                return false;
            if (!(obj.ShipAddress == this.ShipAddress))
                return false;
            if (!(obj.ShipCity == this.ShipCity))
                return false;
            if (!(obj.ShipCountry == this.ShipCountry))
                return false;
            if (!(obj.ShipName == this.ShipName))
                return false;
            if (!(obj.ShippedDate == this.ShippedDate))
                return false;
            if (!(obj.ShipPostalCode == this.ShipPostalCode))
                return false;
            if (!(obj.ShipRegion == this.ShipRegion))
                return false;
            if (!(obj.ShipVia == this.ShipVia))
                return false;
            return true;
        } 
        
        /// <summary>
        /// Takes a subset of a Orders Object and checks to see if it equals the Original  Value instance.
        /// </summary>
        public bool EqualOriginal(Orders obj)
        {
            // Compares obj's current values with this instance's snapshot, so passing this
            // instance itself returns true exactly when HasDataChanged would return false.
            if (!(obj.CustomerID == this._originalData.CustomerID))
                return false;
            if (!(obj.EmployeeID == this._originalData.EmployeeID))
                return false;
            if (!(obj.Freight == this._originalData.Freight))
                return false;
            if (!(obj.OrderDate == this._originalData.OrderDate))
                return false;
            if (!(obj.OrderID == this._originalData.OrderID))
                return false;
            if (!(obj.RequiredDate == this._originalData.RequiredDate))
                return false;
            if (!(obj.ShipAddress == this._originalData.ShipAddress))
                return false;
            if (!(obj.ShipCity == this._originalData.ShipCity))
                return false;
            if (!(obj.ShipCountry == this._originalData.ShipCountry))
                return false;
            if (!(obj.ShipName == this._originalData.ShipName))
                return false;
            if (!(obj.ShippedDate == this._originalData.ShippedDate))
                return false;
            if (!(obj.ShipPostalCode == this._originalData.ShipPostalCode))
                return false;
            if (!(obj.ShipRegion == this._originalData.ShipRegion))
                return false;
            if (!(obj.ShipVia == this._originalData.ShipVia))
                return false;
            return true;
        } 
        #endregion
        #region Data Structs
        
        
        /// <summary>
        /// Summary description for OrdersEntityData   
        /// </summary>
        public class OrdersEntityData : ICloneable
        {
            public String CustomerID;
            public int? EmployeeID;
            public decimal? Freight;
            public DateTime? OrderDate;
            public int OrderID;
            public DateTime? RequiredDate;
            public String ShipAddress;
            public String ShipCity;
            public String ShipCountry;
            public String ShipName;
            public DateTime? ShippedDate;
            public String ShipPostalCode;
            public String ShipRegion;
            public int? ShipVia;
                        
            /// <summary>
            /// Related objects; left out of the scalar comparisons but deep-copied by Copy.
            /// </summary>
            private Customers _CustomersSource;
            private Employees _EmployeesSource;
            private Shippers _ShippersSource;
            private Collection<OrderDetails> _MyOrderDetailsCollection;

			public  Customers CustomersSource 
			{
				get { return this._CustomersSource; }
				set { this._CustomersSource = value; }
			}
			
			public  Employees EmployeesSource 
			{
				get { return this._EmployeesSource; }
				set { this._EmployeesSource = value; }
			}
			
			public  Shippers ShippersSource 
			{
				get { return this._ShippersSource; }
				set { this._ShippersSource = value; }
			}
			
			public Collection<OrderDetails> MyOrderDetailsCollection 
			{
				get 
				{ 
					// Lazily created, so a fresh instance has no collection until something reads
					// this property.
					if (this._MyOrderDetailsCollection == null)
	                    this._MyOrderDetailsCollection = new Collection<OrderDetails>();
	                return this._MyOrderDetailsCollection; 
				}
				set { this._MyOrderDetailsCollection = value; }
			}
            
            public OrdersEntityData Copy()
            {
                OrdersEntityData copy = new OrdersEntityData();
                
                // Scalar values are copied by value; strings are immutable, so the shared
                // references cannot change under either object.
                copy.CustomerID = this.CustomerID;
                copy.EmployeeID = this.EmployeeID;
                copy.Freight = this.Freight;
                copy.OrderDate = this.OrderDate;
                copy.OrderID = this.OrderID;
                copy.RequiredDate = this.RequiredDate;
                copy.ShipAddress = this.ShipAddress;
                copy.ShipCity = this.ShipCity;
                copy.ShipCountry = this.ShipCountry;
                copy.ShipName = this.ShipName;
                copy.ShippedDate = this.ShippedDate;
                copy.ShipPostalCode = this.ShipPostalCode;
                copy.ShipRegion = this.ShipRegion;
                copy.ShipVia = this.ShipVia;
                // Each related object is copied through its own Copy when present, and a null
                // stays null in the copy.
                if (this.CustomersSource != null) 
					copy.CustomersSource = this.CustomersSource.Copy();
				if (this.EmployeesSource != null) 
					copy.EmployeesSource = this.EmployeesSource.Copy();
				if (this.ShippersSource != null) 
					copy.ShippersSource = this.ShippersSource.Copy();
				
				// Reading MyOrderDetailsCollection here creates an empty collection on the source
				// if it had none. Each detail is copied individually, and the copy's collection is
				// created by its first Add, so with no details it stays unset until read.
				foreach (OrderDetails tmp in this.MyOrderDetailsCollection)
				{ 
					copy.MyOrderDetailsCollection.Add(tmp.Copy());
				}
                return copy;
            }

			/// <summary>
			/// ICloneable member returning the same deep copy as Copy.
			/// </summary>
			public object Clone()
			{
				return this.Copy();
			} 

			public override String ToString()
			{
				// Writes one tag per field, each on its own line. Null strings are left out
				// entirely, while null nullable fields still appear as empty tags, because a
				// Nullable with no value gives an empty string from ToString; dates and numbers
				// use the current culture's format.
				StringBuilder sbret = new StringBuilder();
            	if (this.CustomerID != null) sbret.AppendFormat("<CustomerID>{0}</CustomerID>{1}",this.CustomerID.ToString(), System.Environment.NewLine);
				sbret.AppendFormat("<EmployeeID>{0}</EmployeeID>{1}",this.EmployeeID.ToString(), System.Environment.NewLine);
				sbret.AppendFormat("<Freight>{0}</Freight>{1}",this.Freight.ToString(), System.Environment.NewLine);
				sbret.AppendFormat("<OrderDate>{0}</OrderDate>{1}",this.OrderDate.ToString(), System.Environment.NewLine);
				sbret.AppendFormat("<OrderID>{0}</OrderID>{1}",this.OrderID.ToString(), System.Environment.NewLine);
				sbret.AppendFormat("<RequiredDate>{0}</RequiredDate>{1}",this.RequiredDate.ToString(), System.Environment.NewLine);
            	if (this.ShipAddress != null) sbret.AppendFormat("<ShipAddress>{0}</ShipAddress>{1}",this.ShipAddress.ToString(), System.Environment.NewLine);
            	if (this.ShipCity != null) sbret.AppendFormat("<ShipCity>{0}</ShipCity>{1}",this.ShipCity.ToString(), System.Environment.NewLine);
            	if (this.ShipCountry != null) sbret.AppendFormat("<ShipCountry>{0}</ShipCountry>{1}",this.ShipCountry.ToString(), System.Environment.NewLine);
            	if (this.ShipName != null) sbret.AppendFormat("<ShipName>{0}</ShipName>{1}",this.ShipName.ToString(), System.Environment.NewLine);
				sbret.AppendFormat("<ShippedDate>{0}</ShippedDate>{1}",this.ShippedDate.ToString(), System.Environment.NewLine);
            	if (this.ShipPostalCode != null) sbret.AppendFormat("<ShipPostalCode>{0}</ShipPostalCode>{1}",this.ShipPostalCode.ToString(), System.Environment.NewLine);
            	if (this.ShipRegion != null) sbret.AppendFormat("<ShipRegion>{0}</ShipRegion>{1}",this.ShipRegion.ToString(), System.Environment.NewLine);
				sbret.AppendFormat("<ShipVia>{0}</ShipVia>{1}",this.ShipVia.ToString(), System.Environment.NewLine);
				return sbret.ToString();
			}

        }

        #endregion
  
        /// <summary>
        /// Shows only the current working values, not the snapshot or the related objects.
        /// </summary>
        public override String ToString()
        {
            return this.entityData.ToString();
        } 
    }
}
