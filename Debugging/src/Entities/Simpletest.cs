namespace Debugging.Entities {
	#region Using Directives
	using System;
	using System.Collections.ObjectModel;
	using System.Text;
	#endregion
	
	
	#region Entity Class
		/// <summary>
/// There are no comments for Debugging.Entities.Simpletest in the schema.
/// </summary>
public class Simpletest: Entity, ICloneable
{
	/// <summary>
	/// Current value; the property setter, Equals and ToString read from here.
	/// </summary>
	private SimpletestEntityData entityData;
	/// <summary>
	/// Snapshot of the last accepted value, used for change detection and undo.
	/// </summary>
	private SimpletestEntityData _originalData;

	#region Factory Constructors
		/// <summary>
/// Factory constructor for new Debugging.Entities.Simpletest objects.
/// </summary>
/// <param name="simplemember1">
/// A value for the SimpleMember1 property.
/// </param>
public static Debugging.Entities.Simpletest CreateSimpletest(System.Int32 simplemember1)
{
	// SimpleMember1 defaults to 0, so a factory call with 0 raises no event and does not change
	// the state.
	Debugging.Entities.Simpletest simpletest = new Debugging.Entities.Simpletest();
	
	simpletest.SimpleMember1=simplemember1;
	return simpletest;
}
#endregion
	
	#region Constructors
		/// <summary>
/// Default constructor for the Debugging.Entities.Simpletest object.
/// </summary>
public Simpletest()
{
	this.entityData = new SimpletestEntityData();
	// The snapshot's SimpleMember1 starts at 0, so HasDataChanged is false until a nonzero value
	// is set.
	this._originalData = new SimpletestEntityData();
}

/// <summary>
/// Constructor for the Debugging.Entities.Simpletest object.
/// </summary>
/// <param name="simplemember1">
/// A Simpletest.SimpleMember1 value.
/// </param>
public Simpletest(System.Int32 simplemember1)
{
	this.entityData = new SimpletestEntityData();
	this._originalData = new SimpletestEntityData();
	

	// When the argument is 0 the setter returns early and nothing is marked.
	this.SimpleMember1 = simplemember1;
}
#endregion
	
	#region Public Properties
				
#region Simpletest Properties

		/// <summary>
/// There are no comments for SimpleMember1 in the schema.
/// </summary>

		
		public System.Int32  SimpleMember1 {
			get{return entityData.SimpleMember1;}
			
			set{
			    // Setting the same value has no effect
				if(entityData.SimpleMember1 == value) return;
				entityData.SimpleMember1 = value;
				// If current EntityState is Unchanged then Set it to Changed
				// If the current EntityState is New or Deleted then no need to loose the info
				if(this.EntityState == EntityState.Unchanged) this._entityState = EntityState.Changed;
				OnPropertyChanged("SimpleMember1");
			}
		}
		#endregion
		
		#region Source Data Columns

		#endregion
		#endregion
	
	#region Public Methods
				/// <summary>
				/// Returns the live snapshot, not a copy, so writing SimpleMember1 through it
				/// changes the baseline.
				/// </summary>
				public SimpletestEntityData OriginalData{
		get{
			return this._originalData;
		}
	}

	/// <summary>
	/// Both snapshots are copied, so the copy keeps the same pending change.
	/// </summary>
	public Simpletest Copy(){
		Simpletest target = new Simpletest();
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
		// Accept: the current value becomes the baseline and the state becomes Unchanged.
		this._originalData = this.entityData.Copy();
		this._entityState = EntityState.Unchanged;
	}

	public override void CancelChanges()
	{
		// Undo: the current value returns to the baseline and the state becomes Unchanged, even
		// for a New entity.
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
		// A single field, so this is true exactly when the current value differs from the
		// snapshot.
		IsDataChanged = IsDataChanged || this.entityData.SimpleMember1!=this._originalData.SimpleMember1;
		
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
	    Collection<string> changedProperties = new Collection<string>();
		// The result holds at most one name.
		if(this.entityData.SimpleMember1!=this._originalData.SimpleMember1)
			changedProperties.Add("SimpleMember1");
		
		return changedProperties;
		
	}

	/// <summary>
	/// Compares two instances of Simpletest.
	/// </summary>
	/// <returns>
	/// Returns true if the passed value has same values as current instance, otherwise false
	/// </returns>
	public bool Equals(Simpletest obj)
	{
				// A null obj throws, because obj is dereferenced without a check.
				if(obj.SimpleMember1 != this.SimpleMember1)	return false;
		
		
		return true;
	}
	/// <summary>
	/// Compares an instance of Simpletest with its original data.
	/// </summary>
	/// <returns>
	/// Returns true if the passed value contains same data as the Original Values, otherwise false
	/// </returns>
	public bool EqualOriginal(Simpletest obj)
	{
				// Compares obj's value with this instance's accepted snapshot.
				if(obj.SimpleMember1 != this._originalData.SimpleMember1)	return false;
		
		
		return true;
	}

	/// <summary>
	/// A string representation of instance of Simpletest.
	/// </summary>
	/// <returns>
	/// Returns the string represenation of instance of Simpletest
	/// </returns>
	public override string ToString()
	{
		return this.entityData.ToString();
	}
	#endregion


	
	#region Entity Data Structure
	/// <summary>
	/// Holds the data for the Debugging.Entities.Simpletest Entity 
	/// </summary>
	public class SimpletestEntityData: ICloneable
	{
		#region Constructors
		    #endregion
		
		#region Member Variables
		public   System.Int32  SimpleMember1;


		#endregion

		#region Properties
		#endregion
		
		#region Methods
		
		public SimpletestEntityData Copy(){
			SimpletestEntityData target = new SimpletestEntityData();
		// Only the value type needs copying, since there are no references or child collections to
		// duplicate.
		target.SimpleMember1=this.SimpleMember1;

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
		// Int32 cannot be null, so the element is always written, as 0 when unset.
		values.AppendFormat("<SimpleMember1>{0}</SimpleMember1>{1}",this.SimpleMember1.ToString() , Environment.NewLine);
		
		return values.ToString();
		}
		#endregion
		
	}
	#endregion
	
}
#endregion
}
