using System;
using System.Data;
using System.Collections.ObjectModel;

namespace Debugging.Entities {
	/// <summary>
	/// This object represents the properties and methods of a CustomerCustomerDemo.
	/// </summary>
	public class CustomerCustomerDemo : Entity , ICloneable  
	{
	    /// <summary>
	    /// entityData holds the current values. _originalData holds the values as of the last
	    /// AcceptChanges, and change detection and EqualOriginal compare against it.
	    /// </summary>
	    private CustomerCustomerDemoEntityData entityData;
	    private CustomerCustomerDemoEntityData _originalData;

		#region Constructors
		/// <summary> 
		/// Initializes a new instance of the CustomerCustomerDemo class.
		/// </summary>
		public CustomerCustomerDemo()
		{
		    // Both start empty, so a new instance reports no differences until a property is set.
		    entityData = new CustomerCustomerDemoEntityData();
		    _originalData = new CustomerCustomerDemoEntityData();
		}

		/// <summary> 
		/// Initializes a new instance of the CustomerCustomerDemo class.
		/// </summary>
		public CustomerCustomerDemo(string customerid, string customertypeid)
		{
		    entityData = new CustomerCustomerDemoEntityData();
		    _originalData = new CustomerCustomerDemoEntityData();
		    // The values go through the property setters, so PropertyChanged fires for each one.
		    CustomerID = customerid;
			CustomerTypeID = customertypeid;
		}
		#endregion

		#region Factory Methods
		/// <summary>
		/// Create an instance of CustomerCustomerDemo from the class <see cref="CustomerCustomerDemo"/>.
		/// </summary>
		public static CustomerCustomerDemo CreateCustomerCustomerDemo(string customerid, string customertypeid)
		{
			CustomerCustomerDemo newCustomerCustomerDemo= new CustomerCustomerDemo();
			newCustomerCustomerDemo.CustomerID=customerid;
			newCustomerCustomerDemo.CustomerTypeID=customertypeid;

			return newCustomerCustomerDemo;
		}
		#endregion //Factory Methods

		#region Public Properties

		/// <summary>
		/// CustomerID
		/// </summary>
		public string CustomerID
		{
			get {
			        return entityData.CustomerID; 
				}
			set {
			        // Assigning an equal value does nothing. Otherwise only an Unchanged entity
			        // moves to Changed, and any other state is kept.
			        if (entityData.CustomerID != value)
			        {
    					entityData.CustomerID = value;
				        if(this.EntityState == Debugging.Entities.EntityState.Unchanged) _entityState = Debugging.Entities.EntityState.Changed;
                        OnPropertyChanged("CustomerID");
	    				}
			    }
		}
		
		/// <summary>
		/// CustomerTypeID
		/// </summary>
		public string CustomerTypeID
		{
			get {
			        return entityData.CustomerTypeID; 
				}
			set {
			        if (entityData.CustomerTypeID != value)
			        {
    					entityData.CustomerTypeID = value;
				        if(this.EntityState == Debugging.Entities.EntityState.Unchanged) _entityState = Debugging.Entities.EntityState.Changed;
                        OnPropertyChanged("CustomerTypeID");
	    				}
			    }
		}
		
		/// <summary>
		/// CustomerDemographicsSource- No documentation for database field.
		/// </summary>
		public CustomerDemographics CustomerDemographicsSource
		{
			get {
			        return entityData.CustomerDemographicsSource;
			    }
			set {
			        // Related objects bypass change tracking: no state change and no notification.
			        entityData.CustomerDemographicsSource = value;
			    }
		}

		/// <summary>
		/// CustomersSource- No documentation for database field.
		/// </summary>
		public Customers CustomersSource
		{
			get {
			        return entityData.CustomersSource;
			    }
			set {
			        entityData.CustomersSource = value;
			    }
		}

		/// <summary>
		/// Represents the original value of the values in the CustomerCustomerDemo class
		/// </summary>
		public CustomerCustomerDemoEntityData OriginalData{
		    get {return _originalData;}
		}

		#endregion //Public Properties
		
		#region Methods
		/// <summary>
		/// Returns a deep copy of the CustomerCustomerDemo object.
		/// </summary>
		public CustomerCustomerDemo Copy()
		{
			CustomerCustomerDemo copy=new CustomerCustomerDemo();
		    // Both snapshots are copied, so the copy keeps the same pending differences.
		    copy.entityData = this.entityData.Copy();
		    copy._originalData = this._originalData.Copy();

		    return copy;
		}

        /// <summary>
        /// Clones this instance.
        /// </summary>
        public object Clone()
        {
			return Copy();
        }

	    /// <summary>
        /// Sets the entity state back to unchanged
        /// </summary>
	    public override void AcceptChanges()
	    {
	        // The current values become the baseline, so HasDataChanged returns false right
	        // afterwards.
	        _originalData = entityData.Copy();
	        _entityState = Debugging.Entities.EntityState.Unchanged;
	    }

	    /// <summary>
	    /// Overwrites properties with the originalData properties
	    /// </summary>
	    public override void CancelChanges()
	    {
	        // Reverts to the last accepted values.
	        entityData = _originalData.Copy();
	        _entityState = Debugging.Entities.EntityState.Unchanged;
	    }

	    /// <summary>
	    /// Only the two key fields are compared. Related objects are ignored.
	    /// </summary>
	    public override bool HasDataChanged()
	    {
	        bool result = false;
            result = result || entityData.CustomerID != _originalData.CustomerID;
            result = result || entityData.CustomerTypeID != _originalData.CustomerTypeID;

	        return result;
	    }

	    public override Collection<string> ChangedProperties()
	    {        
	        Collection<string> changes = new Collection<string>();
		    if (entityData.CustomerID != _originalData.CustomerID)
                changes.Add("CustomerID");
		    if (entityData.CustomerTypeID != _originalData.CustomerTypeID)
                changes.Add("CustomerTypeID");

	        return changes;
	    }

        /// <summary>
        /// Determines whether the specified CustomerCustomerDemo is equal to the current CustomerCustomerDemo.
        /// </summary>
        public bool Equals(CustomerCustomerDemo obj)
        {
			// obj must not be null.
			if(obj.CustomerID != this.CustomerID) return false;
			if(obj.CustomerTypeID != this.CustomerTypeID) return false;

			return true;
        }

        /// <summary>
        /// Determines whether the specified CustomerCustomerDemo is equal to the original CustomerCustomerDemo.
        /// </summary>
        public bool EqualOriginal(CustomerCustomerDemo obj)
        {
			// Compares obj's current values with this entity's original values. It still matches
			// after this entity's keys are edited, until AcceptChanges.
			if(obj.CustomerID != _originalData.CustomerID) return false;
			if(obj.CustomerTypeID != _originalData.CustomerTypeID) return false;

			return true;
        }

		/// <summary>
		/// Returns a <see cref="System.String"/> that represents the current <see cref="CustomerCustomerDemo"/>.
		/// </summary>
		/// <returns>A <see cref="System.String" /> that represents the current <see cref="CustomerCustomerDemo"/>.</returns>
		public override string ToString()
		{
			return entityData.ToString(); 
		}
		#endregion //Methods
		
		#region Class method extensions

		[Serializable]
		public class CustomerCustomerDemoEntityData: ICloneable  
		{
		
			public string CustomerID;
			public string CustomerTypeID;
    		private CustomerDemographics _CustomerDemographicsSource;
    		private Customers _CustomersSource;
		
			/// <summary>
			/// CustomerDemographicsSource- No documentation for database field.
			/// </summary>
			public CustomerDemographics CustomerDemographicsSource
			{
				get {
				        return _CustomerDemographicsSource;
				    }
				set {
				        _CustomerDemographicsSource = value;
				    }
			}
			
			/// <summary>
			/// CustomersSource- No documentation for database field.
			/// </summary>
			public Customers CustomersSource
			{
				get {
				        return _CustomersSource;
				    }
				set {
				        _CustomersSource = value;
				    }
			}


			/// <summary>
			/// Returns a deep copy of the CustomerCustomerDemo properties.
			/// </summary>
			public CustomerCustomerDemoEntityData Copy()
			{
				CustomerCustomerDemoEntityData copy=new CustomerCustomerDemoEntityData();
				copy.CustomerID = this.CustomerID;
				copy.CustomerTypeID = this.CustomerTypeID;
    			
				// Related objects are copied only when present. Null stays null.
				if (CustomerDemographicsSource != null)
			        copy.CustomerDemographicsSource = CustomerDemographicsSource.Copy();
				
				if (CustomersSource != null)
			        copy.CustomersSource = CustomersSource.Copy();
				return copy;
			}

            /// <summary>
            /// Clones this instance.
            /// </summary>
            public object Clone() 
            {
		        return Copy(); 
            }

		    /// <summary>
		    /// Returns a <see cref="System.String"/> that represents the current <see cref="CustomerCustomerDemo"/>.
		    /// </summary>
		    /// <returns>A <see cref="System.String" /> that represents the current <see cref="CustomerCustomerDemo"/>.</returns>
		    public override string ToString()
		    {
			    System.Text.StringBuilder returnString = new System.Text.StringBuilder();
                
                // Null fields are left out of the text rather than written as empty elements.
                if(CustomerID != null )
			        returnString.AppendFormat("<CustomerID>{0}</CustomerID>{1}", 
	                            CustomerID.ToString(),
	                            System.Environment.NewLine); 

                if(CustomerTypeID != null )
			        returnString.AppendFormat("<CustomerTypeID>{0}</CustomerTypeID>{1}", 
	                            CustomerTypeID.ToString(),
	                            System.Environment.NewLine); 

                return returnString.ToString();
		    }

		}
		#endregion //Class method extensions
	}
}
