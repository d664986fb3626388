/*
 * Wraps an order line's values in a change-tracked entity holding two snapshots: entityData, which
 * the properties read and write, and _originalData, the last accepted state. Each value setter
 * writes only on a real change, moves an Unchanged entity to Changed and raises a notification.
 * AcceptChanges copies current over original, CancelChanges copies original back, and
 * HasDataChanged, ChangedProperties and EqualOriginal compare against the original.
 */
using System;
using System.Collections.ObjectModel;

namespace Debugging.Entities
{
	public partial class OrderDetails : Entity, ICloneable
	{	
		private OrderDetailsEntityData entityData;
		private OrderDetailsEntityData _originalData;

		public OrderDetails()
		{
			entityData = new OrderDetailsEntityData();
			_originalData = new OrderDetailsEntityData();
		}
		
		/// <summary>
		/// Each value passes through its setter while the original snapshot stays at defaults, so
		/// quantity 10 leaves HasDataChanged true until AcceptChanges; an argument of 0 matches the
		/// default and is skipped.
		/// </summary>
		public OrderDetails(float discount, int orderid, int productid, short quantity, decimal unitprice)
		{
			entityData = new OrderDetailsEntityData();
			_originalData = new OrderDetailsEntityData();
						
			Discount = discount;
			OrderID = orderid;
			ProductID = productid;
			Quantity = quantity;
			UnitPrice = unitprice;
		}
		
		public static OrderDetails CreateOrderDetails(float discount, int orderid, int productid, short quantity, decimal unitprice)
		{
			OrderDetails newOrderDetails = new OrderDetails();
			newOrderDetails.Discount = discount;
			newOrderDetails.OrderID = orderid;
			newOrderDetails.ProductID = productid;
			newOrderDetails.Quantity = quantity;
			newOrderDetails.UnitPrice = unitprice;
			return newOrderDetails;
		}

		#region Instance Properties
		
		public float Discount
		{
			get { return entityData.Discount; }
			set
			{
				// The early return on an equal value leaves the state and listeners untouched.
				if (entityData.Discount == value) return;
				entityData.Discount = value;
				
				// Only Unchanged moves to Changed; other states are kept.
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("Discount");
			}
		}

		public int OrderID
		{
			get { return entityData.OrderID; }
			set
			{
				if (entityData.OrderID == value) return;
				entityData.OrderID = value;
				
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("OrderID");
			}
		}

		public int ProductID
		{
			get { return entityData.ProductID; }
			set
			{
				if (entityData.ProductID == value) return;
				entityData.ProductID = value;
				
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("ProductID");
			}
		}

		public short Quantity
		{
			get { return entityData.Quantity; }
			set
			{
				if (entityData.Quantity == value) return;
				entityData.Quantity = value;
				
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("Quantity");
			}
		}

		public decimal UnitPrice
		{
			get { return entityData.UnitPrice; }
			set
			{
				if (entityData.UnitPrice == value) return;
				entityData.UnitPrice = value;
				
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("UnitPrice");
			}
		}

		/// <summary>
		/// Setting a link neither changes EntityState nor raises a notification, and the change
		/// checks skip both links.
		/// </summary>
		public Orders OrdersSource
		{ 
			get
			{
				return entityData.OrdersSource;
			}
			set
			{
				entityData.OrdersSource = value;
			}
		}	
				
		public Products ProductsSource
		{ 
			get
			{
				return entityData.ProductsSource;
			}
			set
			{
				entityData.ProductsSource = value;
			}
		}	
				
		public OrderDetailsEntityData OriginalData
		{
			get { return _originalData;	}
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Each snapshot is copied, including copies of any linked order and product, so the new
		/// entity holds its own snapshots.
		/// </summary>
		public OrderDetails Copy()
		{
			OrderDetails copy = new OrderDetails();
			copy.entityData = this.entityData.Copy();
			copy._originalData = this._originalData.Copy();
			
			return copy;
		}

		public object Clone()
		{
			return this.Copy();
		}

		/// <summary>
		/// Afterwards HasDataChanged is false and ChangedProperties is empty until a setter changes
		/// a value again.
		/// </summary>
		public override void AcceptChanges()
		{
			this._originalData = this.entityData.Copy();
			this._entityState = EntityState.Unchanged;
		}
		
		/// <summary>
		/// Copying the original back rather than adopting it keeps the two snapshots apart, so
		/// later edits do not alter what the next cancel restores; no notifications are raised.
		/// </summary>
		public override void CancelChanges()
		{
			this.entityData = _originalData.Copy();
			this._entityState = EntityState.Unchanged;
		}
		
		/// <summary>
		/// Compares the five value fields in order, stopping at the first difference; the order and
		/// product links are ignored.
		/// </summary>
		public override bool HasDataChanged()
		{
			bool changed = false;
			
			changed = changed || this.entityData.Discount != this._originalData.Discount;
			changed = changed || this.entityData.OrderID != this._originalData.OrderID;
			changed = changed || this.entityData.ProductID != this._originalData.ProductID;
			changed = changed || this.entityData.Quantity != this._originalData.Quantity;
			changed = changed || this.entityData.UnitPrice != this._originalData.UnitPrice;
			
			return changed;
		}
		
		/// <summary>
		/// Names are added in field order; for example changing only Quantity from 5 to 7 yields
		/// just "Quantity".
		/// </summary>
		public override Collection<string> ChangedProperties()
		{
			Collection<string> changedProperties = new Collection<string>();
			
			if(this.entityData.Discount != this._originalData.Discount) changedProperties.Add("Discount");
			if(this.entityData.OrderID != this._originalData.OrderID) changedProperties.Add("OrderID");
			if(this.entityData.ProductID != this._originalData.ProductID) changedProperties.Add("ProductID");
			if(this.entityData.Quantity != this._originalData.Quantity) changedProperties.Add("Quantity");
			if(this.entityData.UnitPrice != this._originalData.UnitPrice) changedProperties.Add("UnitPrice");
			
			return changedProperties;
		}
		
		/// <summary>
		/// An overload, not an override of object.Equals; a null argument throws
		/// NullReferenceException on the first property read.
		/// </summary>
		public bool Equals(OrderDetails obj)
		{
			if (obj.Discount != this.Discount) return false;
			if (obj.OrderID != this.OrderID) return false;
			if (obj.ProductID != this.ProductID) return false;
			if (obj.Quantity != this.Quantity) return false;
			if (obj.UnitPrice != this.UnitPrice) return false;
			return true;
		}
		
		/// <summary>
		/// Compares the argument's current values with this entity's original snapshot, not its
		/// current ones.
		/// </summary>
		public bool EqualOriginal(OrderDetails obj)
		{
			if (obj.Discount != this._originalData.Discount) return false;
			if (obj.OrderID != this._originalData.OrderID) return false;
			if (obj.ProductID != this._originalData.ProductID) return false;
			if (obj.Quantity != this._originalData.Quantity) return false;
			if (obj.UnitPrice != this._originalData.UnitPrice) return false;
			return true;
		}
		
		public override string ToString()
		{
			return entityData.ToString();
		}
		
		#endregion
	}
}
