using System;
using System.Collections.ObjectModel;
using System.Text;

namespace Debugging.Entities
{
	/// <summary>
	/// A region record that keeps two snapshots of its values: the current ones and the ones last
	/// accepted. Edits go to the current snapshot only, so comparing the two shows what changed
	/// until AcceptChanges or CancelChanges brings them back in line.
	/// </summary>
	public class Region : Entity, ICloneable
	{
		private RegionEntityData entityData;
		private RegionEntityData _originalData;

		#region Constructors
		public Region()
		{
			entityData = new RegionEntityData();
			// Both snapshots start empty, so a fresh instance reports no changes until a property
			// is set.
			this._originalData = new RegionEntityData();
		}
	
		/// <summary>
		/// Setting the properties through their setters marks the object Changed and raises
		/// notifications, because the original snapshot stays empty.
		/// </summary>
		public Region(System.String regiondescription, System.Int32 regionid)
		{
			entityData = new RegionEntityData();
			this._originalData = new RegionEntityData();
		
			this.RegionDescription = regiondescription;
			this.RegionID = regionid;
		}
	
		/// <summary>
		/// Same result as the two-argument constructor: the values land only in the current
		/// snapshot, so HasDataChanged returns true for any non-default value.
		/// </summary>
		public static Region CreateRegion(System.String regiondescription, System.Int32 regionid)
		{
			Region temp = new Region();
			temp.RegionDescription = regiondescription;
			temp.RegionID = regionid;
			return temp;
		}

		#endregion Constructors

		#region Public Properties

		public System.String RegionDescription
		{
			get
			{
				return entityData.RegionDescription;
			}
			set
			{
				// Assigning an equal value returns early, so the state stays as it is and no
				// notification fires.
				if (entityData.RegionDescription == value)
					return;//no change
			
				entityData.RegionDescription = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("RegionDescription");
			}	
		}

		public System.Int32 RegionID
		{
			get
			{
				return entityData.RegionID;
			}
			set
			{
				if (entityData.RegionID == value)
					return;//no change
			
				entityData.RegionID = value;
				//mark object as changed
				if(this.EntityState == EntityState.Unchanged)
					_entityState = EntityState.Changed;
			
				//notify
				OnPropertyChanged("RegionID");
			}	
		}

		#endregion Public Properties

		#region Table Relationships
		/// <summary>
		/// The collection lives in the current snapshot, so CancelChanges swaps it for the copy
		/// held in the original snapshot. Changes to it set no state, raise no notification and are
		/// not seen by HasDataChanged or ChangedProperties.
		/// </summary>
		public System.Collections.ObjectModel.Collection<Territories> MyTerritoriesCollection
		{
			get
			{
				return entityData.MyTerritoriesCollection;
			}
			set
			{
				entityData.MyTerritoriesCollection = value;
			}
		}
	
	
		#endregion Table Relationships

		#region Original Data

		/// <summary>
		/// Returns the data entity that represents the orginal values of this object.
		/// </summary>
		public RegionEntityData OriginalData
		{
			get
			{
				// The live snapshot object is returned rather than a copy, so editing it changes
				// what counts as original.
				return this._originalData;
			}
		}

		#endregion Original Data

		#region ICloneable Members

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		/// <returns>Copy of this object.</returns>
		public Region Copy()
		{
			Region temp = new Region();
			// Both snapshots are deep-copied, so the copy keeps the same pending changes as the
			// source.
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
			// The snapshot is copied rather than shared; sharing it would make later edits alter
			// the original too, and changes would never be detected.
			_originalData = this.entityData.Copy();
			this._entityState = EntityState.Unchanged;
		}

		/// <summary>
		/// Causes the object to reverse any unmerged changes.
		/// </summary>
		public override void CancelChanges()
		{
			// A copy is restored so that further edits cannot reach the original snapshot.
			this.entityData = this._originalData.Copy();
			this._entityState = EntityState.Unchanged;
		}

		/// <summary>
		/// Determines whether the current instance is different then the original loaded version
		/// </summary>
		public override bool HasDataChanged()
		{
			bool hasChanged = false;
		
			// Only the scalar fields are compared; the territories collection is not part of
			// change detection.
			hasChanged = hasChanged || this.entityData.RegionDescription != this._originalData.RegionDescription;
			hasChanged = hasChanged || this.entityData.RegionID != this._originalData.RegionID;
			return hasChanged;
		}

		/// <summary>
		/// Returns a list of property names that are different then they originally were.
		/// </summary>
		public override Collection<string> ChangedProperties()
		{
			Collection<string> changedProperties = new Collection<string>();
		
			if(this.entityData.RegionDescription != this._originalData.RegionDescription)
				changedProperties.Add("RegionDescription");
		
			if(this.entityData.RegionID != this._originalData.RegionID)
				changedProperties.Add("RegionID");
		
			return changedProperties;		
		}

		/// <summary>
		/// Determines whether the specified object is equal to the current object by comparing the property values between the two.
		/// </summary>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <returns>true if the object are equal; otherwise, false.</returns>
		public bool Equals(Region obj)
		{
			// obj must not be null. Only the scalar values are compared, and no references or
			// collections.
			if(obj.RegionDescription != this.RegionDescription)
				return false;
			if(obj.RegionID != this.RegionID)
				return false;
			return true;
		}


		/// <summary>
		/// Determines whether the specified object is equal to the original values loaded for this object by comparing the values between the two.
		/// </summary>
		/// <param name="obj">The object to compare with the current object. </param>
		/// <returns>true if the object are equal; otherwise, false.</returns>
		public bool EqualOriginal(Region obj)
		{
			// The argument's current values are compared with this object's original snapshot.
			if(obj.RegionDescription != this._originalData.RegionDescription)
				return false;
			if(obj.RegionID != this._originalData.RegionID)
				return false;
			return true;
		
		}

		/// <summary>
		/// Returns a <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
		/// </summary>
		/// <returns>A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.</returns>
		public override string ToString()
		{
			return this.entityData.ToString();
		}

	
		#endregion Public Methods

		//because this type has public properties that are not read/write, this custom type is used to cache the values of this object
		public class RegionEntityData : ICloneable
		{
		
			public System.String RegionDescription;
			public System.Int32 RegionID;
			
			private Collection<Territories> _MyTerritoriesCollection;
			public Collection<Territories> MyTerritoriesCollection
			{
				get
				{
					// The collection is created on first read, so the getter never returns null,
					// even after null has been assigned.
					if (this._MyTerritoriesCollection == null)
						this._MyTerritoriesCollection = new System.Collections.ObjectModel.Collection<Territories>();
					return this._MyTerritoriesCollection;
				}
				set
				{
					this._MyTerritoriesCollection = value;
				}
			}
		
			/// <summary>
			/// Used with the ICloneable interface
			/// </summary>
			public RegionEntityData Copy()
			{
				RegionEntityData data = new RegionEntityData();
				data.RegionDescription = this.RegionDescription;
				data.RegionID = this.RegionID;
			
				// Each territory is copied too, so the two collections never share elements.
				// Reading the property here also creates an empty list on the source when it had
				// none.
				foreach(Territories temp in this.MyTerritoriesCollection)
				{
					data.MyTerritoriesCollection.Add(temp.Copy());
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
			
				// A null description leaves out its element, so the output has one line, for
				// example "<RegionID>3</RegionID>".
				if(this.RegionDescription != null)
					sb.AppendFormat("<RegionDescription>{0}</RegionDescription>{1}", this.RegionDescription.ToString(), Environment.NewLine);
				sb.AppendFormat("<RegionID>{0}</RegionID>{1}", this.RegionID.ToString(), Environment.NewLine);
				return sb.ToString();
			
			}
		}
	}
}
