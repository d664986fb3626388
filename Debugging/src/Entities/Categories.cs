/*
 * Wraps a category's values in a change-tracked entity holding two snapshots: entityData, which
 * the properties read and write, and _originalData, the last accepted state. Each scalar setter
 * writes only on a real change, moves an Unchanged entity to Changed and raises a property-change
 * notification. AcceptChanges copies the current snapshot over the original, CancelChanges copies
 * the original back, and HasDataChanged, ChangedProperties and EqualOriginal compare against the
 * original.
 */
using System;
using System.Collections.ObjectModel;

namespace Debugging.Entities
{
	public partial class Categories : Entity, ICloneable
	{	
		private CategoriesEntityData entityData;
		private CategoriesEntityData _originalData;

		public Categories()
		{
			entityData = new CategoriesEntityData();
			_originalData = new CategoriesEntityData();
		}
		
		/// <summary>
		/// Values pass through the setters while the original snapshot keeps its defaults, so
		/// categoryid 5 leaves HasDataChanged true until AcceptChanges runs; an argument equal to
		/// its default, such as 0, raises no notification.
		/// </summary>
		public Categories(int categoryid, string categoryname, string description, byte[] picture)
		{
			entityData = new CategoriesEntityData();
			_originalData = new CategoriesEntityData();
						
			CategoryID = categoryid;
			CategoryName = categoryname;
			Description = description;
			Picture = picture;
		}
		
		public static Categories CreateCategories(int categoryid, string categoryname, string description, byte[] picture)
		{
			Categories newCategories = new Categories();
			newCategories.CategoryID = categoryid;
			newCategories.CategoryName = categoryname;
			newCategories.Description = description;
			newCategories.Picture = picture;
			return newCategories;
		}

		#region Instance Properties
		
		public int CategoryID
		{
			get { return entityData.CategoryID; }
			set
			{
				// Returning early on an equal value leaves the state and listeners untouched.
				if (entityData.CategoryID == value) return;
				entityData.CategoryID = value;
				
				// Only Unchanged is promoted; any other state is kept.
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("CategoryID");
			}
		}

		public string CategoryName
		{
			get { return entityData.CategoryName; }
			set
			{
				if (entityData.CategoryName == value) return;
				entityData.CategoryName = value;
				
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("CategoryName");
			}
		}

		public string Description
		{
			get { return entityData.Description; }
			set
			{
				if (entityData.Description == value) return;
				entityData.Description = value;
				
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("Description");
			}
		}

		public byte[] Picture
		{
			get { return entityData.Picture; }
			set
			{
				// Arrays compare by reference here, so only assigning a different array instance
				// counts as a change; editing the bytes in place does not.
				if (entityData.Picture == value) return;
				entityData.Picture = value;
				
				if (EntityState == EntityState.Unchanged) _entityState = EntityState.Changed;
				OnPropertyChanged("Picture");
			}
		}

		/// <summary>
		/// Replacing the collection neither alters EntityState nor raises a notification, and the
		/// change checks ignore it.
		/// </summary>
		public Collection<Products> MyProductsCollection
		{ 
			get
			{
				return entityData.MyProductsCollection;
			}
			set
			{
				entityData.MyProductsCollection = value;
			}

		}
		
		public CategoriesEntityData OriginalData
		{
			get { return _originalData;	}
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// Both snapshots are replaced by their own copies, so edits to the copy do not reach this
		/// entity's values or product collection, though the Picture array is shared.
		/// </summary>
		public Categories Copy()
		{
			Categories copy = new Categories();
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
		/// Restoring from a copy rather than the original object keeps the two snapshots apart, so
		/// later edits cannot alter what the next cancel restores; no notifications are raised.
		/// </summary>
		public override void CancelChanges()
		{
			this.entityData = _originalData.Copy();
			this._entityState = EntityState.Unchanged;
		}
		
		/// <summary>
		/// Compares the four scalar fields in order, stopping at the first difference; the product
		/// collection is not considered.
		/// </summary>
		public override bool HasDataChanged()
		{
			bool changed = false;
			
			changed = changed || this.entityData.CategoryID != this._originalData.CategoryID;
			changed = changed || this.entityData.CategoryName != this._originalData.CategoryName;
			changed = changed || this.entityData.Description != this._originalData.Description;
			changed = changed || this.entityData.Picture != this._originalData.Picture;
			
			return changed;
		}
		
		public override Collection<string> ChangedProperties()
		{
			Collection<string> changedProperties = new Collection<string>();
			
			if(this.entityData.CategoryID != this._originalData.CategoryID) changedProperties.Add("CategoryID");
			if(this.entityData.CategoryName != this._originalData.CategoryName) changedProperties.Add("CategoryName");
			if(this.entityData.Description != this._originalData.Description) changedProperties.Add("Description");
			if(this.entityData.Picture != this._originalData.Picture) changedProperties.Add("Picture");
			
			return changedProperties;
		}
		
		/// <summary>
		/// An overload, not an override of object.Equals; a null argument throws
		/// NullReferenceException on the first property read.
		/// </summary>
		public bool Equals(Categories obj)
		{
			if (obj.CategoryID != this.CategoryID) return false;
			if (obj.CategoryName != this.CategoryName) return false;
			if (obj.Description != this.Description) return false;
			if (obj.Picture != this.Picture) return false;
			return true;
		}
		
		/// <summary>
		/// Compares the argument's current values with this entity's original snapshot, not its
		/// current ones.
		/// </summary>
		public bool EqualOriginal(Categories obj)
		{
			if (obj.CategoryID != this._originalData.CategoryID) return false;
			if (obj.CategoryName != this._originalData.CategoryName) return false;
			if (obj.Description != this._originalData.Description) return false;
			if (obj.Picture != this._originalData.Picture) return false;
			return true;
		}
		
		public override string ToString()
		{
			return entityData.ToString();
		}
		
		#endregion
	}
}
