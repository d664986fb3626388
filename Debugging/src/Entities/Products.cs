/*
 * Keeps a product record as two snapshots, the current values and a baseline, and tracks edits
 * between them. Each scalar setter ignores an equal value; otherwise it writes the current
 * snapshot, moves the entity state from Unchanged to Changed and raises a property-changed notice.
 * AcceptChanges makes a copy of the current snapshot the new baseline, and CancelChanges restores
 * the current snapshot from a copy of the baseline. HasDataChanged and ChangedProperties compare
 * the two snapshots field by field. The related category, supplier and order-detail objects live
 * in the same snapshot but are left out of change tracking, notification and equality.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace Debugging.Entities
{
	/// <summary>
	/// Overrides the base change-tracking members by comparing the two snapshots; ICloneable is met
	/// through Clone, which returns Copy.
	/// </summary>
	public class Products : Entity, ICloneable
	{
		/// <summary>
		/// Current values behind every public property; CancelChanges replaces this whole instance
		/// rather than editing it in place.
		/// </summary>
		private ProductsEntityData entityData;
		/// <summary>
		/// Baseline for change detection: it starts as an all-default snapshot and is replaced only
		/// by AcceptChanges. OriginalData hands out this very object, not a copy, so edits made to
		/// it shift what counts as changed.
		/// </summary>
		private ProductsEntityData _originalData;

		#region Constructors
		public Products()
		{
			entityData = new ProductsEntityData();
			// Both snapshots start with default values, so a fresh instance compares as unchanged
			// until a setter writes a different value.
			this._originalData = new ProductsEntityData();
		}
	
		/// <summary>
		/// Assigns through the public setters, so each argument that differs from its default marks
		/// the state Changed (if it was Unchanged) and raises a notice. The baseline stays at
		/// defaults, so HasDataChanged reports true for such values until AcceptChanges runs; e.g.
		/// productid 0 matches the default and is skipped, while productid 7 is written and listed
		/// by ChangedProperties.
		/// </summary>
		public Products(System.Nullable<System.Int32> categoryid, System.Boolean discontinued, System.Int32 productid,
			System.String productname, System.String quantityperunit, System.Nullable<System.Int16> reorderlevel,
			System.Nullable<System.Int32> supplierid, System.Nullable<System.Decimal> unitprice, System.Nullable<System.Int16> unitsinstock,
			System.Nullable<System.Int16> unitsonorder)
		{
			entityData = new ProductsEntityData();
			this._originalData = new ProductsEntityData();
		
			this.CategoryID = categoryid;
			this.Discontinued = discontinued;
			this.ProductID = productid;
			this.ProductName = productname;
			this.QuantityPerUnit = quantityperunit;
			this.ReorderLevel = reorderlevel;
			this.SupplierID = supplierid;
			this.UnitPrice = unitprice;
			this.UnitsInStock = unitsinstock;
			this.UnitsOnOrder = unitsonorder;
		}
	
		/// <summary>
		/// Gives the same result as the parameterized constructor by setting each property on a
		/// default instance, so the same notices and state changes happen.
		/// </summary>
		public static Products CreateProducts(System.Nullable<System.Int32> categoryid, System.Boolean discontinued, System.Int32 productid, System.String productname, System.String quantityperunit, System.Nullable<System.Int16> reorderlevel, System.Nullable<System.Int32> supplierid, System.Nullable<System.Decimal> unitprice, System.Nullable<System.Int16> unitsinstock, System.Nullable<System.Int16> unitsonorder)
		{
			Products temp = new Products();
			temp.CategoryID = categoryid;
			temp.Discontinued = discontinued;
			temp.ProductID = productid;
			temp.ProductName = productname;
			temp.QuantityPerUnit = quantityperunit;
			temp.ReorderLevel = reorderlevel;
			temp.SupplierID = supplierid;
			temp.UnitPrice = unitprice;
			temp.UnitsInStock = unitsinstock;
			temp.UnitsOnOrder = unitsonorder;
			return temp;
		}
	
		#endregion Constructors

		#region Public Properties

		public System.Nullable<System.Int32> CategoryID
		{
			get
			{
				return entityData.CategoryID;
			}
			set
			{
				// Nullable equality is lifted: null equals null and null never equals a value, so
				// assigning null twice notifies once, and going from 3 to null counts as a change.
				if (entityData.CategoryID == value)
					return;//no change
			
				// The state check below leaves any state other than Unchanged as it is, so an edit
				// does not overwrite a state set elsewhere.
				entityData.CategoryID = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("CategoryID");
			}	
		}

		public System.Boolean Discontinued
		{
			get
			{
				return entityData.Discontinued;
			}
			set
			{
				if (entityData.Discontinued == value)
					return;//no change
			
				entityData.Discontinued = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("Discontinued");
			}	
		}

		public System.Int32 ProductID
		{
			get
			{
				return entityData.ProductID;
			}
			set
			{
				// The identifier is tracked like any other field, so changing it marks the entity
				// Changed and shows up in ChangedProperties.
				if (entityData.ProductID == value)
					return;//no change
			
				entityData.ProductID = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("ProductID");
			}	
		}

		public System.String ProductName
		{
			get
			{
				return entityData.ProductName;
			}
			set
			{
				// String equality here is by value and case-sensitive, so "Tea" to "tea" counts as
				// a change, while a different string object with the same characters does not.
				if (entityData.ProductName == value)
					return;//no change
			
				entityData.ProductName = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("ProductName");
			}	
		}

		public System.String QuantityPerUnit
		{
			get
			{
				return entityData.QuantityPerUnit;
			}
			set
			{
				if (entityData.QuantityPerUnit == value)
					return;//no change
			
				entityData.QuantityPerUnit = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("QuantityPerUnit");
			}	
		}

		public System.Nullable<System.Int16> ReorderLevel
		{
			get
			{
				return entityData.ReorderLevel;
			}
			set
			{
				if (entityData.ReorderLevel == value)
					return;//no change
			
				entityData.ReorderLevel = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("ReorderLevel");
			}	
		}

		public System.Nullable<System.Int32> SupplierID
		{
			get
			{
				return entityData.SupplierID;
			}
			set
			{
				if (entityData.SupplierID == value)
					return;//no change
			
				entityData.SupplierID = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("SupplierID");
			}	
		}

		public System.Nullable<System.Decimal> UnitPrice
		{
			get
			{
				return entityData.UnitPrice;
			}
			set
			{
				// Decimal equality ignores scale: 1.0m equals 1.00m, so replacing one with the
				// other is treated as no change and the stored value keeps its old scale.
				if (entityData.UnitPrice == value)
					return;//no change
			
				entityData.UnitPrice = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("UnitPrice");
			}	
		}

		public System.Nullable<System.Int16> UnitsInStock
		{
			get
			{
				return entityData.UnitsInStock;
			}
			set
			{
				if (entityData.UnitsInStock == value)
					return;//no change
			
				entityData.UnitsInStock = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("UnitsInStock");
			}	
		}

		public System.Nullable<System.Int16> UnitsOnOrder
		{
			get
			{
				return entityData.UnitsOnOrder;
			}
			set
			{
				if (entityData.UnitsOnOrder == value)
					return;//no change
			
				entityData.UnitsOnOrder = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("UnitsOnOrder");
			}	
		}

		#endregion Public Properties

		#region Table Relationships
		/// <summary>
		/// Relationship properties write straight into the current snapshot with no equality check,
		/// state change or notice, and none of the comparison methods look at them.
		/// </summary>
		public Categories CategoriesSource
		{
			get
			{
				return entityData.CategoriesSource;
			}
			set
			{
				entityData.CategoriesSource = value;
			}
		}	
	
		public Suppliers SuppliersSource
		{
			get
			{
				return entityData.SuppliersSource;
			}
			set
			{
				entityData.SuppliersSource = value;
			}
		}	
	
		/// <summary>
		/// Assigning null here does not make later reads return null, because the snapshot's getter
		/// creates a fresh empty collection when it finds none.
		/// </summary>
		public System.Collections.ObjectModel.Collection<OrderDetails> MyOrderDetailsCollection
		{
			get
			{
				return entityData.MyOrderDetailsCollection;
			}
			set
			{
				entityData.MyOrderDetailsCollection = value;
			}
		}
	
	
		#endregion Table Relationships

		#region Original Data

		/// <summary>
		/// Returns the data entity that represents the orginal values of this object.
		/// </summary>
		public ProductsEntityData OriginalData
		{
			get
			{
				return this._originalData;
			}
		}

		#endregion Original Data

		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>Copy of this object.</returns>
		public Products Copy()
		{
			// The copy starts from a fresh instance, so it gets the default entity state rather
			// than this object's state, while both snapshots, including related objects, are
			// copied through ProductsEntityData.Copy.
			Products temp = new Products();
			temp.entityData = entityData.Copy();
			temp._originalData = this._originalData.Copy();
			return temp;
		}

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		public object Clone()
		{
			return this.Copy();
		}

		#endregion ICloneable Members
	
		#region Public Methods
		/// <summary>
		/// Merges the changed data so that object know longer tracks as being changed.
		/// </summary>
		public override void AcceptChanges()
		{
			// The baseline becomes a copy, not a shared reference, so later edits to the current
			// values stay detectable; related objects and order details are copied into it too.
			_originalData = this.entityData.Copy();
			this._entityState = EntityState.Unchanged;
		}

		/// <summary>
		/// Causes the object to reverse any unmerged changes.
		/// </summary>
		public override void CancelChanges()
		{
			// Current values are restored from a copy, so the baseline stays untouched and can be
			// restored again. No property-changed notices are raised for the reverted fields.
			// Related objects and order details revert to the baseline's copies, which are empty
			// before the first AcceptChanges.
			this.entityData = this._originalData.Copy();
			this._entityState = EntityState.Unchanged;
		}

		/// <summary>
		/// Determines whether the current instance is different then the original loaded version
		/// </summary>
		public override bool HasDataChanged()
		{
			// Each line short-circuits once a difference is found, so later fields are not
			// compared. The result can differ from EntityState: setting a value and then setting
			// it back leaves the state Changed, but this returns false.
			bool hasChanged = false;
		
			hasChanged = hasChanged || this.entityData.CategoryID != this._originalData.CategoryID;
			hasChanged = hasChanged || this.entityData.Discontinued != this._originalData.Discontinued;
			hasChanged = hasChanged || this.entityData.ProductID != this._originalData.ProductID;
			hasChanged = hasChanged || this.entityData.ProductName != this._originalData.ProductName;
			hasChanged = hasChanged || this.entityData.QuantityPerUnit != this._originalData.QuantityPerUnit;
			hasChanged = hasChanged || this.entityData.ReorderLevel != this._originalData.ReorderLevel;
			hasChanged = hasChanged || this.entityData.SupplierID != this._originalData.SupplierID;
			hasChanged = hasChanged || this.entityData.UnitPrice != this._originalData.UnitPrice;
			hasChanged = hasChanged || this.entityData.UnitsInStock != this._originalData.UnitsInStock;
			hasChanged = hasChanged || this.entityData.UnitsOnOrder != this._originalData.UnitsOnOrder;
			return hasChanged;
		}

		/// <summary>
		/// Returns a list of property names that are different then they originally were.
		/// </summary>
		public override Collection<string> ChangedProperties()
		{
			// Names are added in a fixed field order, and the collection is empty, never null,
			// when nothing differs; e.g. if only UnitPrice and UnitsInStock differ, the result is
			// UnitPrice then UnitsInStock.
			Collection<string> changedProperties = new Collection<string>();
		
			if(this.entityData.CategoryID != this._originalData.CategoryID)
				changedProperties.Add("CategoryID");
		
			if(this.entityData.Discontinued != this._originalData.Discontinued)
				changedProperties.Add("Discontinued");
		
			if(this.entityData.ProductID != this._originalData.ProductID)
				changedProperties.Add("ProductID");
		
			if(this.entityData.ProductName != this._originalData.ProductName)
				changedProperties.Add("ProductName");
		
			if(this.entityData.QuantityPerUnit != this._originalData.QuantityPerUnit)
				changedProperties.Add("QuantityPerUnit");
		
			if(this.entityData.ReorderLevel != this._originalData.ReorderLevel)
				changedProperties.Add("ReorderLevel");
		
			if(this.entityData.SupplierID != this._originalData.SupplierID)
				changedProperties.Add("SupplierID");
		
			if(this.entityData.UnitPrice != this._originalData.UnitPrice)
				changedProperties.Add("UnitPrice");
		
			if(this.entityData.UnitsInStock != this._originalData.UnitsInStock)
				changedProperties.Add("UnitsInStock");
		
			if(this.entityData.UnitsOnOrder != this._originalData.UnitsOnOrder)
				changedProperties.Add("UnitsOnOrder");
		
			return changedProperties;		
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object by comparing the property values between the two.
		/// </summary>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <returns>true if the object are equal; otherwise, false.</returns>
		public bool Equals(Products obj)
		{
			// This overload takes a Products, so calls through an object reference still use the
			// inherited Equals. obj must not be null, as its first property read would throw. Only
			// the ten scalar fields are compared, and the first mismatch returns false.
			if(obj.CategoryID != this.CategoryID)
				return false;
			if(obj.Discontinued != this.Discontinued)
				return false;
			if(obj.ProductID != this.ProductID)
				return false;
			if(obj.ProductName != this.ProductName)
				return false;
			if(obj.QuantityPerUnit != this.QuantityPerUnit)
				return false;
			if(obj.ReorderLevel != this.ReorderLevel)
				return false;
			if(obj.SupplierID != this.SupplierID)
				return false;
			if(obj.UnitPrice != this.UnitPrice)
				return false;
			if(obj.UnitsInStock != this.UnitsInStock)
				return false;
			if(obj.UnitsOnOrder != this.UnitsOnOrder)
				return false;
			return true;
		}


		/// <summary>
		/// Determines whether the specified object is equal to the original values loaded for this object by comparing the values between the two.
		/// </summary>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <returns>true if the object are equal; otherwise, false.</returns>
		public bool EqualOriginal(Products obj)
		{
			// Compares obj's current values against this object's baseline, not its current
			// values, so it answers whether obj matches what this object held at its last
			// AcceptChanges, or all defaults before one.
			if(obj.CategoryID != this._originalData.CategoryID)
				return false;
			if(obj.Discontinued != this._originalData.Discontinued)
				return false;
			if(obj.ProductID != this._originalData.ProductID)
				return false;
			if(obj.ProductName != this._originalData.ProductName)
				return false;
			if(obj.QuantityPerUnit != this._originalData.QuantityPerUnit)
				return false;
			if(obj.ReorderLevel != this._originalData.ReorderLevel)
				return false;
			if(obj.SupplierID != this._originalData.SupplierID)
				return false;
			if(obj.UnitPrice != this._originalData.UnitPrice)
				return false;
			if(obj.UnitsInStock != this._originalData.UnitsInStock)
				return false;
			if(obj.UnitsOnOrder != this._originalData.UnitsOnOrder)
				return false;
			return true;
		
		}

		/// <summary>
		/// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
		/// </summary>
		/// <returns>A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.</returns>
		public override string ToString()
		{
			// The text comes from the current snapshot only; baseline values do not appear.
			return this.entityData.ToString();
		}

	
		#endregion Public Methods

		//because this type has public properties that are not read/write, this custom type is used to cache the values of this object
		public class ProductsEntityData : ICloneable
		{
		
			/// <summary>
			/// Plain fields that the outer setters write after their checks; writing them directly,
			/// for example through OriginalData, raises no notice and changes no state.
			/// </summary>
			public System.Nullable<System.Int32> CategoryID;
			public System.Boolean Discontinued;
			public System.Int32 ProductID;
			public System.String ProductName;
			public System.String QuantityPerUnit;
			public System.Nullable<System.Int16> ReorderLevel;
			public System.Nullable<System.Int32> SupplierID;
			public System.Nullable<System.Decimal> UnitPrice;
			public System.Nullable<System.Int16> UnitsInStock;
			public System.Nullable<System.Int16> UnitsOnOrder;
		
			private Categories _CategoriesSource;
			public Categories CategoriesSource
			{
				get { return this._CategoriesSource; }
				set { this._CategoriesSource= value; }
			}
			private Suppliers _SuppliersSource;
			public Suppliers SuppliersSource
			{
				get { return this._SuppliersSource; }
				set { this._SuppliersSource= value; }
			}
			private Collection<OrderDetails> _MyOrderDetailsCollection;
			public Collection<OrderDetails> MyOrderDetailsCollection
			{
				get
				{
					// The collection is created on first read, so callers such as Copy and the
					// outer property never receive null from this getter.
					if (this._MyOrderDetailsCollection == null)
						this._MyOrderDetailsCollection = new System.Collections.ObjectModel.Collection<OrderDetails>();
					return this._MyOrderDetailsCollection;
				}
				set
				{
					this._MyOrderDetailsCollection = value;
				}
			}
		
			/// <summary>
			/// Used with the ICloneable interface
			/// </summary>
			public ProductsEntityData Copy()
			{
				// Scalars are value types and strings are immutable, so plain assignment is enough
				// for them. Related objects are copied through their own Copy when present and
				// left null otherwise.
				ProductsEntityData data = new ProductsEntityData();
				data.CategoryID = this.CategoryID;
				data.Discontinued = this.Discontinued;
				data.ProductID = this.ProductID;
				data.ProductName = this.ProductName;
				data.QuantityPerUnit = this.QuantityPerUnit;
				data.ReorderLevel = this.ReorderLevel;
				data.SupplierID = this.SupplierID;
				data.UnitPrice = this.UnitPrice;
				data.UnitsInStock = this.UnitsInStock;
				data.UnitsOnOrder = this.UnitsOnOrder;
			
				if(this.CategoriesSource != null)
					data.CategoriesSource = this.CategoriesSource.Copy();
				if(this.SuppliersSource != null)
					data.SuppliersSource = this.SuppliersSource.Copy();
			
				// Reading the collection here creates an empty one on the source if it had none,
				// so copying can allocate on the object being copied; each order detail is then
				// copied one by one into the new collection.
				foreach(OrderDetails temp in this.MyOrderDetailsCollection)
				{
					data.MyOrderDetailsCollection.Add(temp.Copy());
				}
			
				return data;
			}
		
			/// <summary>
			/// Used with the ICloneable interface
			/// </summary>
			public object Clone()
			{
				return this.Copy();
			}
			public override string ToString()
			{
				StringBuilder sb = new StringBuilder();
			
				// Each field goes on its own line in tag form. A null nullable prints as an empty
				// tag such as <CategoryID></CategoryID>, while null strings are skipped entirely
				// by the two checks below.
				sb.AppendFormat("<CategoryID>{0}</CategoryID>{1}", this.CategoryID.ToString(), Environment.NewLine);
				sb.AppendFormat("<Discontinued>{0}</Discontinued>{1}", this.Discontinued.ToString(), Environment.NewLine);
				sb.AppendFormat("<ProductID>{0}</ProductID>{1}", this.ProductID.ToString(), Environment.NewLine);
				if(this.ProductName != null)
					sb.AppendFormat("<ProductName>{0}</ProductName>{1}", this.ProductName.ToString(), Environment.NewLine);
				if(this.QuantityPerUnit != null)
					sb.AppendFormat("<QuantityPerUnit>{0}</QuantityPerUnit>{1}", this.QuantityPerUnit.ToString(), Environment.NewLine);
				sb.AppendFormat("<ReorderLevel>{0}</ReorderLevel>{1}", this.ReorderLevel.ToString(), Environment.NewLine);
				sb.AppendFormat("<SupplierID>{0}</SupplierID>{1}", this.SupplierID.ToString(), Environment.NewLine);
				// Decimal and integer ToString use the current culture, so a price prints as 18.50
				// or 18,50 depending on the thread's culture, keeping the stored scale.
				sb.AppendFormat("<UnitPrice>{0}</UnitPrice>{1}", this.UnitPrice.ToString(), Environment.NewLine);
				sb.AppendFormat("<UnitsInStock>{0}</UnitsInStock>{1}", this.UnitsInStock.ToString(), Environment.NewLine);
				sb.AppendFormat("<UnitsOnOrder>{0}</UnitsOnOrder>{1}", this.UnitsOnOrder.ToString(), Environment.NewLine);
				return sb.ToString();
			
			}
		}
	}
}
