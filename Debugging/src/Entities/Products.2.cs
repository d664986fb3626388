namespace Debugging.Entities
{
	#region using directives

	using System;
	using System.Collections.ObjectModel;

	using Debugging.DataAccess;
	using Debugging;

	#endregion

	/// <summary>
	/// Products object.
	/// </summary>
	public partial class Products : EntityBase
	{
		#region Enumerations

		/// <summary>
    	/// Public enumeration list of all the fields in the class Products
    	/// </summary>
		public enum ProductsFields
		{
			/// <summary>
			/// Member names match the property names, which are also the column and parameter names
			/// used by the repository.
			/// </summary>
			CategoryID,
			Discontinued,
			ProductID,
			ProductName,
			QuantityPerUnit,
			ReorderLevel,
			SupplierID,
			UnitPrice,
			UnitsInStock,
			UnitsOnOrder,

			/// <summary>
			/// Indicates group by record count.
			/// </summary>
			GroupCount,

			/// <summary>
			/// Indicates no fields.
			/// </summary>
			None
		}
	
        #endregion

		//BEGIN CLASS SPECIFIC
        //BEGIN PROPERTIES
		private int? _categoryID;
		/// <summary>
		/// Discontinued is a non-nullable bool, so a NULL column leaves it false.
		/// </summary>
		private bool _discontinued;
		/// <summary>
		/// ProductID stays 0 on a new entity until the insert copies the generated identity back.
		/// </summary>
		private int _productID;
		private String _productName;
		private String _quantityPerUnit;
		private Int16? _reorderLevel;
		private int? _supplierID;
		private Decimal? _unitPrice;
		private Int16? _unitsInStock;
		private Int16? _unitsOnOrder;
		#region Foreign Key Property

		/// <summary>
		/// These relation setters raise no OnPropertyChanged, unlike the column properties, so
		/// assigning them alone is never turned into an UPDATE column.
		/// </summary>
		private Categories _categoriesSource;
		private Suppliers _suppliersSource;
		private Collection<OrderDetails> _myOrderDetailsCollection;
		#endregion

		//END PROPERTIES

		//END CLASS SPECIFIC
		#region Construction and Finalization

		/// <summary>
		/// Initializes a new instance of the Products class.
		/// </summary>
		public Products() : base()
		{
		}

	    #endregion

		//BEGIN CLASS SPECIFIC
        //BEGIN PROPERTIES
		/// <summary>
		/// This property represents the value of CategoryID.
		/// </summary>
		public int? CategoryID 
		{
			get
			{
				return _categoryID;
			}
			set
			{
				_categoryID = value;
				// The string passed must equal the property name exactly, because names of changed
				// properties are resolved with GetProperty and written as column names.
				OnPropertyChanged("CategoryID");
			}
		}

		/// <summary>
		/// This property represents the value of Discontinued.
		/// </summary>
		public bool Discontinued 
		{
			get
			{
				return _discontinued;
			}
			set
			{
				_discontinued = value;
				OnPropertyChanged("Discontinued");
			}
		}

		/// <summary>
		/// This property represents the value of ProductID.
		/// </summary>
		public int ProductID 
		{
			get
			{
				return _productID;
			}
			set
			{
				_productID = value;
				// This setter raises OnPropertyChanged, so even the post-insert assignment of the
				// generated key goes through it.
				OnPropertyChanged("ProductID");
			}
		}

		/// <summary>
		/// This property represents the value of ProductName.
		/// </summary>
		public String ProductName 
		{
			get
			{
				return _productName;
			}
			set
			{
				_productName = value;
				OnPropertyChanged("ProductName");
			}
		}

		/// <summary>
		/// This property represents the value of QuantityPerUnit.
		/// </summary>
		public String QuantityPerUnit 
		{
			get
			{
				return _quantityPerUnit;
			}
			set
			{
				_quantityPerUnit = value;
				OnPropertyChanged("QuantityPerUnit");
			}
		}

		/// <summary>
		/// This property represents the value of ReorderLevel.
		/// </summary>
		public Int16? ReorderLevel 
		{
			get
			{
				return _reorderLevel;
			}
			set
			{
				_reorderLevel = value;
				OnPropertyChanged("ReorderLevel");
			}
		}

		/// <summary>
		/// This property represents the value of SupplierID.
		/// </summary>
		public int? SupplierID 
		{
			get
			{
				return _supplierID;
			}
			set
			{
				_supplierID = value;
				OnPropertyChanged("SupplierID");
			}
		}

		/// <summary>
		/// This property represents the value of UnitPrice.
		/// </summary>
		public Decimal? UnitPrice 
		{
			get
			{
				return _unitPrice;
			}
			set
			{
				_unitPrice = value;
				OnPropertyChanged("UnitPrice");
			}
		}

		/// <summary>
		/// This property represents the value of UnitsInStock.
		/// </summary>
		public Int16? UnitsInStock 
		{
			get
			{
				return _unitsInStock;
			}
			set
			{
				_unitsInStock = value;
				OnPropertyChanged("UnitsInStock");
			}
		}

		/// <summary>
		/// This property represents the value of UnitsOnOrder.
		/// </summary>
		public Int16? UnitsOnOrder 
		{
			get
			{
				return _unitsOnOrder;
			}
			set
			{
				_unitsOnOrder = value;
				OnPropertyChanged("UnitsOnOrder");
			}
		}
		#region Foreign Key Property
		/// <summary>
		/// This property represents the value of the foreign key table.
		/// </summary>
		public Categories CategoriesSource
		{
			get
			{
				return _categoriesSource;
			}
			set
			{
				_categoriesSource = value;
			}
		}

		/// <summary>
		/// This property represents the value of the foreign key table.
		/// </summary>
		public Suppliers SuppliersSource
		{
			get
			{
				return _suppliersSource;
			}
			set
			{
				_suppliersSource = value;
			}
		}

		/// <summary>
		/// This property represents the value of the many-to-many relationship table.
		/// </summary>
		public Collection<OrderDetails> MyOrderDetailsCollection
		{
			get
			{
				return _myOrderDetailsCollection;
			}
			set
			{
				_myOrderDetailsCollection = value;
			}
		}
		#endregion

		//END PROPERTIES
		//END CLASS SPECIFIC
	}
}
