/*
 * Keeps one employee record in two value holders: the current values, which every scalar property
 * reads and writes, and a snapshot of the values last accepted. A setter ignores an equal value;
 * otherwise it stores the value, moves the inherited state from Unchanged to Changed and raises
 * the change notification. AcceptChanges copies the current values into the snapshot,
 * CancelChanges copies the snapshot back, and both reset the state to Unchanged. HasDataChanged,
 * ChangedProperties and EqualOriginal compare against that snapshot field by field, while related
 * employees, territories and orders ride along in the holders untracked.
 */
namespace Debugging.Entities
{ 
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Xml.Schema;
	using System.Collections.ObjectModel;
	using System.Text;
	
	using Microsoft.Practices.EnterpriseLibrary.Data;
	using Debugging.Entities;
	using Debugging.DataAccess;
	
	
	/// <summary>
	/// Implements ICloneable through Copy, which duplicates both holders, so a clone keeps its own
	/// pending edits and its own snapshot.
	/// </summary>
	public class Employees : Entity, ICloneable {

		/// <summary>
		/// Plain value holder for one employee: public scalar fields plus lazily created related
		/// collections. The outer class keeps two instances, and Copy is the only way values move
		/// between them, so a new field must also be added to Copy, ToString and the outer
		/// comparisons before it is kept and tracked.
		/// </summary>
		public class EmployeesEntityData : ICloneable {
			private Employees _EmployeesSource;
			/// <summary>
			/// Back link to another employee; Copy duplicates it recursively instead of sharing it,
			/// so a copy points at a new object.
			/// </summary>
			public Employees EmployeesSource {
			    get { return _EmployeesSource; }
			    set { _EmployeesSource = value; }
			}

			private Collection< Employees > _MyEmployeesCollection;
			/// <summary>
			/// The getter never returns null: a missing collection, including one set to null, is
			/// replaced by a new empty one on the next read. Copy reads through these getters, so
			/// copying also creates empty collections on the source.
			/// </summary>
			public Collection< Employees > MyEmployeesCollection {
			    get {
				if( _MyEmployeesCollection == null ) 
				_MyEmployeesCollection = new Collection< Employees >();
				return _MyEmployeesCollection;
			    }
			    set { _MyEmployeesCollection = value; }
			}

			private Collection< EmployeeTerritories > _MyEmployeeTerritoriesCollection;
			public Collection< EmployeeTerritories > MyEmployeeTerritoriesCollection {
			    get {
				if( _MyEmployeeTerritoriesCollection == null ) 
				_MyEmployeeTerritoriesCollection = new Collection< EmployeeTerritories >();
				return _MyEmployeeTerritoriesCollection;
			    }
			    set { _MyEmployeeTerritoriesCollection = value; }
			}

			private Collection< Orders > _MyOrdersCollection;
			public Collection< Orders > MyOrdersCollection {
			    get {
				if( _MyOrdersCollection == null ) 
				_MyOrdersCollection = new Collection< Orders >();
				return _MyOrdersCollection;
			    }
			    set { _MyOrdersCollection = value; }
			}

			/// <summary>
			/// Strings compare by value in the outer class, the nullable dates and ReportsTo treat
			/// two nulls as equal, and Photo compares by array reference, so a new array with the
			/// same bytes counts as a change while editing the existing array in place does not.
			/// </summary>
			public string Address;
			public Nullable< System.DateTime > BirthDate;
			public string City;
			public string Country;
			public int EmployeeID;
			public string Extension;
			public string FirstName;
			public Nullable< System.DateTime > HireDate;
			public string HomePhone;
			public string LastName;
			public string Notes;
			public byte[] Photo;
			public string PhotoPath;
			public string PostalCode;
			public string Region;
			public Nullable< int > ReportsTo;
			public string Title;
			public string TitleOfCourtesy;


			/// <summary>
			/// Copies the scalar values one by one and deep-copies the back link and each related
			/// item through their own Copy methods. Strings and the Photo array are shared by
			/// reference, so writing bytes into Photo shows in both holders.
			/// </summary>
			public EmployeesEntityData Copy() {
				EmployeesEntityData d = new EmployeesEntityData();
				
				d.Address = this.Address;
				d.BirthDate = this.BirthDate;
				d.City = this.City;
				d.Country = this.Country;
				d.EmployeeID = this.EmployeeID;
				d.Extension = this.Extension;
				d.FirstName = this.FirstName;
				d.HireDate = this.HireDate;
				d.HomePhone = this.HomePhone;
				d.LastName = this.LastName;
				d.Notes = this.Notes;
				d.Photo = this.Photo;
				d.PhotoPath = this.PhotoPath;
				d.PostalCode = this.PostalCode;
				d.Region = this.Region;
				d.ReportsTo = this.ReportsTo;
				d.Title = this.Title;
				d.TitleOfCourtesy = this.TitleOfCourtesy;
				// The link is copied only when set; otherwise the copy's link stays null.
				if( this.EmployeesSource != null ) d.EmployeesSource = this.EmployeesSource.Copy();
				// Each item is copied, not added as is, so the new collections hold new objects in
				// the same order.
				foreach( Employees o in this.MyEmployeesCollection ) {
				    d.MyEmployeesCollection.Add(o.Copy());
				}
				foreach( EmployeeTerritories o in this.MyEmployeeTerritoriesCollection ) {
				    d.MyEmployeeTerritoriesCollection.Add(o.Copy());
				}
				foreach( Orders o in this.MyOrdersCollection ) {
				    d.MyOrdersCollection.Add(o.Copy());
				}
				return d;
			}
			
			/// <summary>
			/// ICloneable entry point; returns the same deep copy as Copy, typed as object.
			/// </summary>
			public object Clone() {
				return this.Copy();
			}	
			
			/// <summary>
			/// Builds one tag-wrapped line per field in declaration order. Null reference fields
			/// are left out, while EmployeeID, BirthDate, HireDate and ReportsTo always appear, and
			/// a null nullable prints as empty tags. Example: Address "Main St" and BirthDate null
			/// give "&lt;Address&gt;Main St&lt;/Address&gt;" and then
			/// "&lt;BirthDate&gt;&lt;/BirthDate&gt;" on the next line. Photo prints its type name,
			/// not its bytes, and related collections are not included.
			/// </summary>
			public override string ToString() {
				StringBuilder builder = new StringBuilder();
				if( null != Address ) 
				    builder.AppendFormat("<Address>{0}</Address>{1}", Address.ToString(), Environment.NewLine);
				builder.AppendFormat("<BirthDate>{0}</BirthDate>{1}", BirthDate.ToString(), Environment.NewLine);
				if( null != City ) 
				    builder.AppendFormat("<City>{0}</City>{1}", City.ToString(), Environment.NewLine);
				if( null != Country ) 
				    builder.AppendFormat("<Country>{0}</Country>{1}", Country.ToString(), Environment.NewLine);
				builder.AppendFormat("<EmployeeID>{0}</EmployeeID>{1}", EmployeeID.ToString(), Environment.NewLine);
				if( null != Extension ) 
				    builder.AppendFormat("<Extension>{0}</Extension>{1}", Extension.ToString(), Environment.NewLine);
				if( null != FirstName ) 
				    builder.AppendFormat("<FirstName>{0}</FirstName>{1}", FirstName.ToString(), Environment.NewLine);
				builder.AppendFormat("<HireDate>{0}</HireDate>{1}", HireDate.ToString(), Environment.NewLine);
				if( null != HomePhone ) 
				    builder.AppendFormat("<HomePhone>{0}</HomePhone>{1}", HomePhone.ToString(), Environment.NewLine);
				if( null != LastName ) 
				    builder.AppendFormat("<LastName>{0}</LastName>{1}", LastName.ToString(), Environment.NewLine);
				if( null != Notes ) 
				    builder.AppendFormat("<Notes>{0}</Notes>{1}", Notes.ToString(), Environment.NewLine);
				if( null != Photo ) 
				    builder.AppendFormat("<Photo>{0}</Photo>{1}", Photo.ToString(), Environment.NewLine);
				if( null != PhotoPath ) 
				    builder.AppendFormat("<PhotoPath>{0}</PhotoPath>{1}", PhotoPath.ToString(), Environment.NewLine);
				if( null != PostalCode ) 
				    builder.AppendFormat("<PostalCode>{0}</PostalCode>{1}", PostalCode.ToString(), Environment.NewLine);
				if( null != Region ) 
				    builder.AppendFormat("<Region>{0}</Region>{1}", Region.ToString(), Environment.NewLine);
				builder.AppendFormat("<ReportsTo>{0}</ReportsTo>{1}", ReportsTo.ToString(), Environment.NewLine);
				if( null != Title ) 
				    builder.AppendFormat("<Title>{0}</Title>{1}", Title.ToString(), Environment.NewLine);
				if( null != TitleOfCourtesy ) 
				    builder.AppendFormat("<TitleOfCourtesy>{0}</TitleOfCourtesy>{1}", TitleOfCourtesy.ToString(), Environment.NewLine);
				 return builder.ToString();
			}
		}
		/// <summary>
		/// Current values; every scalar property reads and writes here.
		/// </summary>
		private EmployeesEntityData entityData;
		/// <summary>
		/// Snapshot of the values last accepted. It starts as all defaults, so a freshly filled
		/// entity differs from it until AcceptChanges runs.
		/// </summary>
		private EmployeesEntityData _originalData;



		/// <summary>
		/// Both holders start with default values, so HasDataChanged is false until a property is
		/// set to a non-default value.
		/// </summary>
		public Employees() {
			entityData = new EmployeesEntityData();
			_originalData = new EmployeesEntityData();
		}

		/// <summary>
		/// Assigns through the property setters, so each argument that differs from its default
		/// raises a change notification and may flip the state to Changed, while the snapshot stays
		/// all defaults.
		/// </summary>
		public Employees( string address, Nullable< System.DateTime > birthdate, string city, string country, int employeeid, string extension, string firstname, Nullable< System.DateTime > hiredate, string homephone, string lastname, string notes, byte[] photo, string photopath, string postalcode, string region, Nullable< int > reportsto, string title, string titleofcourtesy ) {
		    entityData = new EmployeesEntityData();
		    _originalData = new EmployeesEntityData();
		    this.Address = address;
		    this.BirthDate = birthdate;
		    this.City = city;
		    this.Country = country;
		    this.EmployeeID = employeeid;
		    this.Extension = extension;
		    this.FirstName = firstname;
		    this.HireDate = hiredate;
		    this.HomePhone = homephone;
		    this.LastName = lastname;
		    this.Notes = notes;
		    this.Photo = photo;
		    this.PhotoPath = photopath;
		    this.PostalCode = postalcode;
		    this.Region = region;
		    this.ReportsTo = reportsto;
		    this.Title = title;
		    this.TitleOfCourtesy = titleofcourtesy;
		}


		/// <summary>
		/// Builds an instance through the same setters as the parameterised constructor. Example:
		/// with employeeid 5 and every other argument null, HasDataChanged returns true and
		/// ChangedProperties holds only "EmployeeID" until AcceptChanges copies the values into the
		/// snapshot.
		/// </summary>
		public static Employees CreateEmployees(
			 string address  , Nullable< System.DateTime > birthdate  , string city  , string country  , int employeeid  , string extension  , string firstname  , Nullable< System.DateTime > hiredate  , string homephone  , string lastname  , string notes  , byte[] photo  , string photopath  , string postalcode  , string region  , Nullable< int > reportsto  , string title  , string titleofcourtesy  		) 
		{
			Employees entity = new Employees();

			entity.Address = address;
			entity.BirthDate = birthdate;
			entity.City = city;
			entity.Country = country;
			entity.EmployeeID = employeeid;
			entity.Extension = extension;
			entity.FirstName = firstname;
			entity.HireDate = hiredate;
			entity.HomePhone = homephone;
			entity.LastName = lastname;
			entity.Notes = notes;
			entity.Photo = photo;
			entity.PhotoPath = photopath;
			entity.PostalCode = postalcode;
			entity.Region = region;
			entity.ReportsTo = reportsto;
			entity.Title = title;
			entity.TitleOfCourtesy = titleofcourtesy;
			return entity;
		}
		/// <summary>
		/// Each scalar setter follows the same steps. It returns early on an equal value, so no
		/// notification is raised and the state stays as is. Otherwise it stores the value, marks
		/// Changed only from Unchanged and leaves any other state untouched, then notifies with the
		/// property's own name.
		/// </summary>
		public string Address {
		    get { return entityData.Address; }
		    set {
			if( entityData.Address == value ) return;
			entityData.Address = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("Address");
		    }
		}

		/// <summary>
		/// Nullable equality: null to null returns early, while null to a value, or a value to
		/// null, goes through.
		/// </summary>
		public Nullable< System.DateTime > BirthDate {
		    get { return entityData.BirthDate; }
		    set {
			if( entityData.BirthDate == value ) return;
			entityData.BirthDate = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("BirthDate");
		    }
		}

		public string City {
		    get { return entityData.City; }
		    set {
			if( entityData.City == value ) return;
			entityData.City = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("City");
		    }
		}

		public string Country {
		    get { return entityData.Country; }
		    set {
			if( entityData.Country == value ) return;
			entityData.Country = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("Country");
		    }
		}

		public int EmployeeID {
		    get { return entityData.EmployeeID; }
		    set {
			if( entityData.EmployeeID == value ) return;
			entityData.EmployeeID = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("EmployeeID");
		    }
		}

		public string Extension {
		    get { return entityData.Extension; }
		    set {
			if( entityData.Extension == value ) return;
			entityData.Extension = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("Extension");
		    }
		}

		public string FirstName {
		    get { return entityData.FirstName; }
		    set {
			if( entityData.FirstName == value ) return;
			entityData.FirstName = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("FirstName");
		    }
		}

		public Nullable< System.DateTime > HireDate {
		    get { return entityData.HireDate; }
		    set {
			if( entityData.HireDate == value ) return;
			entityData.HireDate = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("HireDate");
		    }
		}

		public string HomePhone {
		    get { return entityData.HomePhone; }
		    set {
			if( entityData.HomePhone == value ) return;
			entityData.HomePhone = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("HomePhone");
		    }
		}

		public string LastName {
		    get { return entityData.LastName; }
		    set {
			if( entityData.LastName == value ) return;
			entityData.LastName = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("LastName");
		    }
		}

		public string Notes {
		    get { return entityData.Notes; }
		    set {
			if( entityData.Notes == value ) return;
			entityData.Notes = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("Notes");
		    }
		}

		/// <summary>
		/// Equality here is by reference, so assigning a different array with identical bytes still
		/// counts as a change and raises a notification.
		/// </summary>
		public byte[] Photo {
		    get { return entityData.Photo; }
		    set {
			if( entityData.Photo == value ) return;
			entityData.Photo = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("Photo");
		    }
		}

		public string PhotoPath {
		    get { return entityData.PhotoPath; }
		    set {
			if( entityData.PhotoPath == value ) return;
			entityData.PhotoPath = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("PhotoPath");
		    }
		}

		public string PostalCode {
		    get { return entityData.PostalCode; }
		    set {
			if( entityData.PostalCode == value ) return;
			entityData.PostalCode = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("PostalCode");
		    }
		}

		public string Region {
		    get { return entityData.Region; }
		    set {
			if( entityData.Region == value ) return;
			entityData.Region = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("Region");
		    }
		}

		public Nullable< int > ReportsTo {
		    get { return entityData.ReportsTo; }
		    set {
			if( entityData.ReportsTo == value ) return;
			entityData.ReportsTo = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("ReportsTo");
		    }
		}

		public string Title {
		    get { return entityData.Title; }
		    set {
			if( entityData.Title == value ) return;
			entityData.Title = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("Title");
		    }
		}

		public string TitleOfCourtesy {
		    get { return entityData.TitleOfCourtesy; }
		    set {
			if( entityData.TitleOfCourtesy == value ) return;
			entityData.TitleOfCourtesy = value;
			if( this.EntityState == Debugging.Entities.EntityState.Unchanged ) _entityState = Debugging.Entities.EntityState.Changed;
			OnPropertyChanged("TitleOfCourtesy");
		    }
		}

		/// <summary>
		/// Relation properties pass straight through to the current holder: their setters raise no
		/// notification and leave the state alone, and HasDataChanged ignores them.
		/// </summary>
		public Employees EmployeesSource {
		    get { return entityData.EmployeesSource; }
		    set { entityData.EmployeesSource = value; }
		}

		public Collection< Employees > MyEmployeesCollection {
		    get { return entityData.MyEmployeesCollection; }
		    set { entityData.MyEmployeesCollection = value; }
		}

		public Collection< EmployeeTerritories > MyEmployeeTerritoriesCollection {
		    get { return entityData.MyEmployeeTerritoriesCollection; }
		    set { entityData.MyEmployeeTerritoriesCollection = value; }
		}

		public Collection< Orders > MyOrdersCollection {
		    get { return entityData.MyOrdersCollection; }
		    set { entityData.MyOrdersCollection = value; }
		}

		/// <summary>
		/// Returns the live snapshot object, not a copy, so changing its fields changes what
		/// HasDataChanged, ChangedProperties and EqualOriginal compare against.
		/// </summary>
		public EmployeesEntityData OriginalData {
		    get { return _originalData; }
		}		

		/// <summary>
		/// The new instance's two fresh holders are replaced by copies of this one's, so pending
		/// edits and the snapshot both carry over. The entity state is not copied and stays at
		/// whatever a new instance starts with.
		/// </summary>
		public Employees Copy() {
		    Employees entity = new Employees();
		    entity.entityData = this.entityData.Copy();
		    entity._originalData = this._originalData.Copy();
		    return entity;
		}

		public object Clone() {
		    return Copy();
		}

		/// <summary>
		/// Copies the current values rather than sharing them, so later edits do not leak into the
		/// snapshot; related collections are snapshotted too. No change notification is raised.
		/// </summary>
		public override void AcceptChanges() {
		    _originalData = this.entityData.Copy();
		    _entityState = Debugging.Entities.EntityState.Unchanged;
		}

		/// <summary>
		/// Restores from a copy of the snapshot, so the snapshot survives later edits; related
		/// collections revert as well. Listeners are not notified of the restored values.
		/// </summary>
		public override void CancelChanges() {
		    entityData = _originalData.Copy();
		    _entityState = Debugging.Entities.EntityState.Unchanged;
		}	

		/// <summary>
		/// Ors every scalar comparison, and once one differs, short-circuit evaluation skips the
		/// rest. It checks the same fields as ChangedProperties, so it is true exactly when that
		/// list is non-empty. Example: setting City to "Paris" and then back to its snapshot value
		/// leaves the state Changed but makes this return false.
		/// </summary>
		public override bool HasDataChanged() {

	        bool hasChanged = false;
	        hasChanged = hasChanged || (entityData.Address != _originalData.Address);
	        hasChanged = hasChanged || entityData.BirthDate != _originalData.BirthDate;
	        hasChanged = hasChanged || (entityData.City != _originalData.City);
	        hasChanged = hasChanged || (entityData.Country != _originalData.Country);
	        hasChanged = hasChanged || (entityData.EmployeeID != _originalData.EmployeeID);
	        hasChanged = hasChanged || (entityData.Extension != _originalData.Extension);
	        hasChanged = hasChanged || (entityData.FirstName != _originalData.FirstName);
	        hasChanged = hasChanged || entityData.HireDate != _originalData.HireDate;
	        hasChanged = hasChanged || (entityData.HomePhone != _originalData.HomePhone);
	        hasChanged = hasChanged || (entityData.LastName != _originalData.LastName);
	        hasChanged = hasChanged || (entityData.Notes != _originalData.Notes);
	        hasChanged = hasChanged || (entityData.Photo != _originalData.Photo);
	        hasChanged = hasChanged || (entityData.PhotoPath != _originalData.PhotoPath);
	        hasChanged = hasChanged || (entityData.PostalCode != _originalData.PostalCode);
	        hasChanged = hasChanged || (entityData.Region != _originalData.Region);
	        hasChanged = hasChanged || entityData.ReportsTo != _originalData.ReportsTo;
	        hasChanged = hasChanged || (entityData.Title != _originalData.Title);
	        hasChanged = hasChanged || (entityData.TitleOfCourtesy != _originalData.TitleOfCourtesy);
	        return hasChanged;
		}

		/// <summary>
		/// Lists the names of differing fields in declaration order, each at most once. The result
		/// is a new empty collection when nothing differs.
		/// </summary>
		public override Collection<string> ChangedProperties() {
		    Collection<string> changedProperties = new Collection<string>();
		    if( entityData.Address != _originalData.Address) changedProperties.Add("Address");
		    if( entityData.BirthDate != _originalData.BirthDate) changedProperties.Add("BirthDate");
		    if( entityData.City != _originalData.City) changedProperties.Add("City");
		    if( entityData.Country != _originalData.Country) changedProperties.Add("Country");
		    if( entityData.EmployeeID != _originalData.EmployeeID) changedProperties.Add("EmployeeID");
		    if( entityData.Extension != _originalData.Extension) changedProperties.Add("Extension");
		    if( entityData.FirstName != _originalData.FirstName) changedProperties.Add("FirstName");
		    if( entityData.HireDate != _originalData.HireDate) changedProperties.Add("HireDate");
		    if( entityData.HomePhone != _originalData.HomePhone) changedProperties.Add("HomePhone");
		    if( entityData.LastName != _originalData.LastName) changedProperties.Add("LastName");
		    if( entityData.Notes != _originalData.Notes) changedProperties.Add("Notes");
		    if( entityData.Photo != _originalData.Photo) changedProperties.Add("Photo");
		    if( entityData.PhotoPath != _originalData.PhotoPath) changedProperties.Add("PhotoPath");
		    if( entityData.PostalCode != _originalData.PostalCode) changedProperties.Add("PostalCode");
		    if( entityData.Region != _originalData.Region) changedProperties.Add("Region");
		    if( entityData.ReportsTo != _originalData.ReportsTo) changedProperties.Add("ReportsTo");
		    if( entityData.Title != _originalData.Title) changedProperties.Add("Title");
		    if( entityData.TitleOfCourtesy != _originalData.TitleOfCourtesy) changedProperties.Add("TitleOfCourtesy");
		    return changedProperties;
		}

		/// <summary>
		/// Compares the current scalar values of both entities and stops at the first difference;
		/// relations are ignored and Photo compares by reference. obj must not be null, or the
		/// first access throws NullReferenceException.
		/// </summary>
		public bool Equals(Employees obj) {
			if( obj.Address != this.Address ) return false;
			if( obj.BirthDate != this.BirthDate ) return false;
			if( obj.City != this.City ) return false;
			if( obj.Country != this.Country ) return false;
			if( obj.EmployeeID != this.EmployeeID ) return false;
			if( obj.Extension != this.Extension ) return false;
			if( obj.FirstName != this.FirstName ) return false;
			if( obj.HireDate != this.HireDate ) return false;
			if( obj.HomePhone != this.HomePhone ) return false;
			if( obj.LastName != this.LastName ) return false;
			if( obj.Notes != this.Notes ) return false;
			if( obj.Photo != this.Photo ) return false;
			if( obj.PhotoPath != this.PhotoPath ) return false;
			if( obj.PostalCode != this.PostalCode ) return false;
			if( obj.Region != this.Region ) return false;
			if( obj.ReportsTo != this.ReportsTo ) return false;
			if( obj.Title != this.Title ) return false;
			if( obj.TitleOfCourtesy != this.TitleOfCourtesy ) return false;
			return true;
		}

		/// <summary>
		/// Compares another entity's current values with this entity's snapshot, not with its
		/// current values. Passing this same entity answers whether its current values still match
		/// the snapshot, the negation of HasDataChanged.
		/// </summary>
		public bool EqualOriginal(Employees obj) {
			if( obj.Address != _originalData.Address ) return false;
			if( obj.BirthDate != _originalData.BirthDate ) return false;
			if( obj.City != _originalData.City ) return false;
			if( obj.Country != _originalData.Country ) return false;
			if( obj.EmployeeID != _originalData.EmployeeID ) return false;
			if( obj.Extension != _originalData.Extension ) return false;
			if( obj.FirstName != _originalData.FirstName ) return false;
			if( obj.HireDate != _originalData.HireDate ) return false;
			if( obj.HomePhone != _originalData.HomePhone ) return false;
			if( obj.LastName != _originalData.LastName ) return false;
			if( obj.Notes != _originalData.Notes ) return false;
			if( obj.Photo != _originalData.Photo ) return false;
			if( obj.PhotoPath != _originalData.PhotoPath ) return false;
			if( obj.PostalCode != _originalData.PostalCode ) return false;
			if( obj.Region != _originalData.Region ) return false;
			if( obj.ReportsTo != _originalData.ReportsTo ) return false;
			if( obj.Title != _originalData.Title ) return false;
			if( obj.TitleOfCourtesy != _originalData.TitleOfCourtesy ) return false;
			return true;
		}

		/// <summary>
		/// Shows only the current values in the holder's tag-per-line format; the snapshot and
		/// relations are left out.
		/// </summary>
		public override string ToString() {
		    return entityData.ToString();
		}
  	}
}
