namespace Debugging.DataAccess
{	
	#region using directives
	using System;
	using System.Text;
	using System.Data;
	using System.Data.Common;	
	using System.Collections.ObjectModel;
	
	using Microsoft.Practices.EnterpriseLibrary.Data;
	using Debugging.Entities;


	#endregion
	
	/// <summary>
	/// This class is the datasource for the Products object.
	/// </summary>
	public class ProductsReprository : IProductsReprository 
	{
	
	    #region Constructors

	    /// <summary>
	    /// Reads run through _dataBase, which opens its own connection. Writes are bound to
	    /// _connection so they can join a transaction begun on it.
	    /// </summary>
	    private Database _dataBase;
		private DbConnection _connection;

        /// <summary>
        /// Initializes a new instance of the ProductsReprository class.
        /// </summary>
        public ProductsReprository(Database dataBase,DbConnection connection)
		{
		    //creating the datatbase object
            _dataBase = dataBase;
    		
			//creating the connection object
			_connection = connection;
		}
		
		#endregion

		#region GetAll Methods

		/// <summary>
		/// Gets all of the records of the Products in one shot.
		/// </summary>
		/// <returns>Collection of Products.</returns>	
		public Collection<Products> GetAll(params Type[] AttachedTypes)
		{
		    //executes the command and returns a typed collection
			return Find(string.Empty, AttachedTypes);
		}

		#endregion
		
		#region GetById Methods
		
		/// <summary>
		/// Gets a record from the Products table by its Id.
		/// </summary>
		/// <param name="ProductID">ProductID.</param>
		/// <returns>A Products object.</returns>
		public Products GetById(int ProductID, params Type[] AttachedTypes)
		{
		    // Any result other than exactly one row, whether zero or duplicates, yields null
		    // rather than the first row.
		    Collection<Products> productsRows = Find("ProductID = " + Helpers.GetWhereValue(ProductID.ToString()), AttachedTypes);

            //if a row retrieved return it
            if (productsRows.Count == 1)
                return productsRows[0];
            else
                return null;
		}

		#endregion
		

		#region GetBy Methods...

		/// <summary>
		/// Gets Products records from the Products table by CategoryID.
		/// </summary>
		/// <param name="CategoryID">CategoryID in the underlying database.</param>
		/// <returns>Collection of Products objects.</returns>
		public Collection<Products> GetByCategories(int CategoryID, params Type[] AttachedTypes)
		{
        	//build the where clause according to the input
			string ConditionString = " CategoryID = " + Helpers.GetWhereValue(CategoryID.ToString());

            //executes the command and returns a typed collection
			return Find(ConditionString, AttachedTypes);
		}

		/// <summary>
		/// Gets Products records from the Products table by SupplierID.
		/// </summary>
		/// <param name="SupplierID">SupplierID in the underlying database.</param>
		/// <returns>Collection of Products objects.</returns>
		public Collection<Products> GetBySuppliers(int SupplierID, params Type[] AttachedTypes)
		{
        	//build the where clause according to the input
			string ConditionString = " SupplierID = " + Helpers.GetWhereValue(SupplierID.ToString());

            //executes the command and returns a typed collection
			return Find(ConditionString, AttachedTypes);
		}

		#endregion
		
		#region Find Method...
		
		/// <summary>
		/// Finds records of the Products table by ConditionString
		/// </summary>
		/// <param name="ConditionString">ConditionString</param>
		/// <returns>Collection of Products</returns>
		public Collection<Products> Find(string ConditionString, params Type[] AttachedTypes)
		{
		    // An empty condition selects every row. Any other value, null included, goes through
		    // XMLHelper.GetWhereClause and is placed after WHERE.
		    string strComm;
			if (ConditionString == string.Empty)
				strComm = string.Format("SELECT {0} FROM {1}",XMLHelper.GetTableColumns("Products"),XMLHelper.GetTableName("Products"));
			else
				strComm = string.Format("SELECT {0} FROM {1} WHERE {2}",XMLHelper.GetTableColumns("Products"), XMLHelper.GetTableName("Products"), XMLHelper.GetWhereClause("Products",ConditionString));
			
			// The column list and ConstructProducts both come from XMLHelper's field names for
			// "Products". A field missing from the select list makes GetOrdinal fail while rows
			// are read.
			DbCommand command = _dataBase.GetSqlStringCommand(strComm);
			Collection<Products> productsCollection = new Collection<Products>();			

			// The reader is disposed before attachments are loaded, so the nested Find calls in
			// GetAttachments never run while this reader is still open.
			using(command)
			using (IDataReader reader = _dataBase.ExecuteReader(command))
			{
				//reads the table records
				while (reader.Read())
				{
					//add the new record in the Collection
					productsCollection.Add(ConstructProducts(reader));
				}	
			}
			
			// Attachments are filled in first, and AcceptChanges runs last for each loaded entity.
			foreach (Products products in productsCollection)
			{
    			//get others 
    			if (AttachedTypes.Length > 0)
    				GetAttachments(products, AttachedTypes);

				//accept changes
				products.AcceptChanges();	
			}
			// No matching rows gives an empty collection, never null.
			return productsCollection;
		}
		
		
		/// <summary>
		/// Finds for records count
		/// </summary>
		/// <param name="ConditionString">ConditionString</param>
		/// <returns>Integer value</returns>
		public int FindCount(string ConditionString)
		{
			// The condition follows the same rules as Find: empty means no WHERE clause.
			string strComm;
			if (ConditionString == string.Empty)
				strComm = string.Format("SELECT Count(*) FROM {0}",XMLHelper.GetTableName("Products"));
			else
				strComm = string.Format("SELECT Count(*) FROM {0} WHERE {1}",XMLHelper.GetTableName("Products"), XMLHelper.GetWhereClause("Products",ConditionString));
			
			DbCommand command = _dataBase.GetSqlStringCommand(strComm);
			// The unboxing cast needs the scalar to be exactly an Int32. Any other type, or null,
			// throws here.
			int recordCount = (int) _dataBase.ExecuteScalar(command);
			return recordCount;
		}

		#endregion
	
		#region Save Methods
		/// <summary>
		/// Save a collection of Products Entities.
		/// </summary>
		/// <param name="productsCollection">A collection of Products.</param>
		public void Save (Collection<Products> productsCollection, params Type[] AttachedTypes)
		{
			// A null transaction makes the called overload begin, commit or roll back its own.
			Save(productsCollection, null ,AttachedTypes);
		}

		/// <summary>
		/// Save a collection of Products Entities within a transaction.
		/// </summary>
		/// <param name="productsCollection">A collection of Products.</param>
		/// <param name="transaction">A transaction object.</param>
		public void Save (Collection<Products> productsCollection, DbTransaction transaction, params Type[] AttachedTypes)
		{		
			//build a collection of types
			Collection<Type> Types = new Collection<Type>();
			
			// The types are copied into a Collection so the helpers can test membership with
			// Contains.
			foreach (Type type in AttachedTypes)
			{
				Types.Add(type);
			}

			// A transaction is begun here only when the caller passes none. Only then does this
			// method commit, roll back and accept changes. With a caller's transaction, committing
			// is left to the caller, and entities keep their pending state.
			DbTransaction currentTransaction = transaction;
			if (transaction == null)
				currentTransaction = _connection.BeginTransaction();
				
			try
			{
				// Each item shares currentTransaction, so the per-item overload neither commits
				// nor accepts changes. In an owned transaction, one failing item rolls back every
				// item.
				foreach (Products products in productsCollection)
				{
					Save(products, currentTransaction, AttachedTypes);
				}
				
				// A caller-supplied transaction is never committed here.
				if (transaction == null)
					currentTransaction.Commit();
			}
			catch(Exception ex)
			{
				if (transaction == null)
					currentTransaction.Rollback();
					
				throw ex;
			}			
			
			//accept changes
			if (transaction == null)
			foreach (Products products in productsCollection)
			{			
				// Changes are accepted only after a successful commit. A rolled-back save leaves
				// every entity's state as it was.
				AcceptChanges(products, Types);			
			}
		}


		/// <summary>
		/// Save Products Entity and all it's attachments entities.
		/// </summary>
		/// <param name="products">A Products object.</param>
		public void Save (Products products, params Type[] AttachedTypes)
		{
			Save(products, null ,AttachedTypes);
		}

		/// <summary>
		/// Save Products Entity and all it's attachments entities within a transaction.
		/// </summary>
		/// <param name="products">A Products object.</param>
		/// <param name="transaction">A transaction object.</param>
		public void Save (Products products, DbTransaction transaction, params Type[] AttachedTypes)
		{		
			//build a collection of types
			Collection<Type> Types = new Collection<Type>();
			
			foreach (Type type in AttachedTypes)
			{
				Types.Add(type);
			}
			
			// This follows the same ownership rule: begin, commit, roll back and accept only when
			// no transaction was passed.
			DbTransaction currentTransaction = transaction;
			if (transaction == null)
				currentTransaction = _connection.BeginTransaction();
				

			// The order matters. Category and supplier rows are saved before this row, and order
			// details after it, so a freshly inserted ProductID is already set when the collection
			// is saved.
			try
			{
				//save the foreign keys
				SaveForiegnKey(products, Types, currentTransaction);

			    //save this entity
				SaveEntity(products, currentTransaction);
				
			    //save many-to-many
				SaveCollections(products, Types, currentTransaction);

				if (transaction == null)
					currentTransaction.Commit();
			}
			catch(Exception ex)
			{
				if (transaction == null)
					currentTransaction.Rollback();
					
				throw ex;
			}

			//accept the changes
			if (transaction == null)
				AcceptChanges(products, Types);
		}

		/// <summary>
		/// Save the current Products Entity in the database.
		/// </summary>
		/// <param name="products">A Products object.</param>
		/// <param name="transaction">A transaction object.</param>
		private void SaveEntity (Products products, DbTransaction transaction)
		{
			//check for null
			if (products == null)
				throw(new ArgumentException("Products can not be null"));
	
			// Only Added and Changed entities produce a command. Unchanged returns before any
			// database call.
			string strComm = string.Empty;
			DbCommand command = null;		
			
			//it's unchanged, there is no need to save
			if (products.EntityState == EntityState.Unchanged)
				return;

            	
			//it's new lets insert
			if (products.EntityState == EntityState.Added)
			{
				//set the approptiate command text
				strComm = "INSERT INTO {0} ({1}) VALUES(@CategoryID,@Discontinued,@ProductName,@QuantityPerUnit,@ReorderLevel,@SupplierID,@UnitPrice,@UnitsInStock,@UnitsOnOrder)SET @ProductID = SCOPE_IDENTITY() ";
				// The VALUES list is fixed in alphabetical order. GetNonIdentityColumns must
				// return the same nine columns in the same order. SCOPE_IDENTITY() returns the
				// identity generated by this INSERT's scope.
				strComm = string.Format(strComm,
								 XMLHelper.GetTableName("Products"), 
								 XMLHelper.GetNonIdentityColumns("Products"));
							
				//create the command object
				command = _dataBase.GetSqlStringCommand(strComm);

				// A null nullable value such as an empty UnitPrice is sent as DBNull by
				// AddValueParameter.
				AddValueParameter(command, "@CategoryID", products.CategoryID);
				AddValueParameter(command, "@Discontinued", products.Discontinued);
				AddValueParameter(command, "@ProductName", products.ProductName);
				AddValueParameter(command, "@QuantityPerUnit", products.QuantityPerUnit);
				AddValueParameter(command, "@ReorderLevel", products.ReorderLevel);
				AddValueParameter(command, "@SupplierID", products.SupplierID);
				AddValueParameter(command, "@UnitPrice", products.UnitPrice);
				AddValueParameter(command, "@UnitsInStock", products.UnitsInStock);
				AddValueParameter(command, "@UnitsOnOrder", products.UnitsOnOrder);
				
				// Size 4 is the byte width of Int32. The generated key is read back under this
				// same name after execution.
				_dataBase.AddOutParameter(command, XMLHelper.GetFieldName("Products", "ProductID"), DbType.Int32, 4);				
			}
			else if (products.EntityState == EntityState.Changed)
			{
				//get changed properties
				Collection<string> ChangedProperties = products.ChangedProperties();
	            
			    //update
				StringBuilder strBuilder = new StringBuilder(string.Format("UPDATE {0} SET ", XMLHelper.GetTableName("Products")));
				// Each changed property name serves as both column and parameter name. For
				// example, ProductName and UnitPrice changed builds "UPDATE t SET ProductName =
				// @ProductName, UnitPrice = @UnitPrice" once the trailing ", " is removed.
				// Property names must therefore equal column names.
				foreach (string ch in ChangedProperties)
				{
					strBuilder.AppendFormat("{0} = @{0}, ",ch);
				}

				//strip the last comma and space
				strBuilder.Remove(strBuilder.Length-2, 2);

				//where Section	
				strBuilder.AppendFormat(" WHERE {0}", 
					XMLHelper.GetWhereClause("Products" ,string.Format(" ProductID = " + Helpers.GetWhereValue(products.OriginalData.ProductID.ToString()))));	
				
				//set the command object
				strComm = strBuilder.ToString();
				// The WHERE clause uses OriginalData.ProductID, so an entity whose ProductID was
				// edited is still matched by the key it was loaded with.
				command = _dataBase.GetSqlStringCommand(strComm);

				foreach (string ch in ChangedProperties)
				{
					// Values are read by reflection. A changed name with no public property of
					// that name makes GetProperty return null, and the call throws.
					AddValueParameter(command, "@" + ch, typeof(Products).GetProperty(ch).GetValue(products, null));
				}
			}
	         
			//configure command
			command.Connection = _connection;
			// The command must run on _connection because every transaction used here was begun on
			// it.
			command.Transaction = transaction;
			
			//save to the database
			try
			{
				command.ExecuteNonQuery();
				// EntityState is still Added because changes are not accepted until after commit.
				// The generated key is copied back only for inserts.
				if (products.EntityState == EntityState.Added)
				{
					products.ProductID = (int)_dataBase.GetParameterValue(command ,XMLHelper.GetFieldName("Products", "ProductID"));
				}
			}
			catch (DbException ex)
			{
				// Only DbException is wrapped with the entity. Other exceptions pass through as
				// thrown.
				throw ExceptionHelper.FormatException(ex ,products);
			}
		}

		/// <summary>
		/// Save the foreign key entities.
		/// </summary>
		/// <param name="products">A Products object.</param>
		/// <param name="Types">A collection of types to include.</param>
		/// <param name="transaction">A transaction object.</param>
		private void SaveForiegnKey (Products products, Collection<Type> Types, DbTransaction transaction)
		{
			//saving the foreign keys
			if (Types.Contains(typeof(Categories)))
			{	
				try
				{
					// The repository shares this Database and connection, so its writes join the
					// same transaction.
					CategoriesReprository categoriesAccess = new CategoriesReprository(_dataBase,_connection);
					categoriesAccess.Save(products.CategoriesSource, transaction);
				}	
				catch(DbException ex)
				{
				    throw ex;
				}	
			}
			
			//saving the foreign keys
			if (Types.Contains(typeof(Suppliers)))
			{	
				try
				{
					// The supplier row is saved with the same transaction as the category row
					// before it.
					SuppliersReprository suppliersAccess = new SuppliersReprository(_dataBase,_connection);
					suppliersAccess.Save(products.SuppliersSource, transaction);
				}	
				catch(DbException ex)
				{
				    throw ex;
				}	
			}
						
		}
		
		/// <summary>
		/// Save the wrapped collections
		/// </summary>
		/// <param name="products">A Products object.</param>
		/// <param name="Types">A collection of types to include.</param>
		/// <param name="transaction">A transaction object.</param>
		private void SaveCollections (Products products, Collection<Type> Types, DbTransaction transaction)
		{
			//OrderDetails
			if (Types.Contains(typeof(Collection<OrderDetails>)))
			{
				try
				{
					// The current collection is saved first, then originals absent from it are
					// deleted.
					OrderDetailsReprository orderdetailsAccess = new OrderDetailsReprository(_dataBase,_connection);

					//save the collection
					orderdetailsAccess.Save(products.MyOrderDetailsCollection, transaction);

					//look for removed items
					foreach (OrderDetails currentChild in products.OriginalData.MyOrderDetailsCollection)
					{
						// Each original child is searched for among the current ones with
						// EqualOriginal. For example, loaded with A, B, C and now holding A and C,
						// only B is deleted. The cost is originals × current comparisons.
						bool found = false;
						foreach (OrderDetails currentCollection in products.MyOrderDetailsCollection)
						{
							if (currentCollection.EqualOriginal(currentChild))
							{
								found = true;
								break;
							}
						}
						//if not found delete
						if (!found)
							orderdetailsAccess.Delete(currentChild, transaction);
					}
				}
				catch (DbException ex)
				{
					throw ex;
				}
			
			}
		}

		#endregion
		
		#region Delete Methods

		/// <summary>
		/// Deletes a record from the Products table by a Products object.
		/// </summary>
		/// <param name="products">Products object to delete.</param>
		public void Delete(Products products)
		{
			//call the overloaded method and pass null value
			Delete(products, null);
		}
		
		/// <summary>
		/// Deletes a record from the Products table by a Products object within a transaction.
		/// </summary>
		/// <param name="products">Products object to delete.</param>
		public void Delete(Products products, DbTransaction transaction)
		{
		    //create the delete command, only one column parameter needed for the delete
			string strComm = string.Format("DELETE FROM {0} WHERE {1}",XMLHelper.GetTableName("Products"),XMLHelper.GetWhereClause("Products", string.Format(" ProductID = " + Helpers.GetWhereValue(products.OriginalData.ProductID.ToString()))));
			// The row is located by OriginalData.ProductID, not the current value.
			DbCommand command = _dataBase.GetSqlStringCommand(strComm);
            
            //if the transaction is null then create a general one, other wise use the passed transaction
			DbTransaction currentTransaction = transaction;
			// A transaction is begun, committed or rolled back here only when the caller passed
			// none.
			if (transaction == null)
				currentTransaction = _connection.BeginTransaction();
			
           //configure command
			command.Connection = _connection;
			command.Transaction = currentTransaction;

            //delete from database
			try
			{
				command.ExecuteNonQuery();
				if (transaction == null)
					currentTransaction.Commit();
			}
			catch (DbException ex)
			{
				if (transaction == null)
					currentTransaction.Rollback();
					
			   // DbException is wrapped together with the entity whose delete failed.
			   throw ExceptionHelper.FormatException(ex, products);
			}
		}

		/// <summary>
		/// Deletes Products records from the Products table by a collection of Products object.
		/// </summary>
		/// <param name="productsCollection">Products object to delete.</param>
		public void Delete(Collection<Products> productsCollection)
		{
		    //execute the overloaded method passing null as a value for the transaction
			Delete(productsCollection, null);
		}

		/// <summary>
		/// Delete Products records by a collection of Products within a transaction.
		/// </summary>
		/// <param name="productsCollection">Products collection to delete.</param>
		/// <param name="transaction">A transaction object.</param>
		public void Delete (Collection<Products> productsCollection, DbTransaction transaction)
		{
			//if the transaction is null then create a general one, other wise use the passed transaction
			DbTransaction currentTransaction = transaction;
			// Each item is deleted on the shared transaction, so the per-item overload does not
			// commit.
			if (transaction == null)
				currentTransaction = _connection.BeginTransaction();
		        
			try
			{
				foreach(Products products in productsCollection)
				{
					//delete each item
					Delete(products, currentTransaction);
				}
				if (transaction == null)
					currentTransaction.Commit();
			}
			catch(InvalidEntityException ex)
			{
				if (transaction == null)
					currentTransaction.Rollback();
					
				throw ex;
			}
		}
		
		/// <summary>
		/// Deletes records from the Products table by a condition string.
		/// </summary>
		/// <param name="ConditionString">String ConditionString.</param>
		public void Delete(string ConditionString)
		{
			//execute the overloaded method passing null as a value for the transaction
			Delete(ConditionString, null);
		}

		/// <summary>
		/// Deletes records from the Products table by a condition string within a transaction.
		/// </summary>
		/// <param name="ConditionString">String ConditionString.</param>
		/// <param name="transaction">A transaction object.</param>
		public void Delete(string ConditionString, DbTransaction transaction)
		{
		    //create the delete command with the where clause. Note: this is not safe delete
			string strComm = string.Format("DELETE FROM {0} WHERE {1}",XMLHelper.GetTableName("Products"),XMLHelper.GetWhereClause("Products", ConditionString));
			// ConditionString goes through XMLHelper.GetWhereClause and may match any number of
			// rows.
			DbCommand command = _dataBase.GetSqlStringCommand(strComm);
			
            //if the transaction is null then create a general one, other wise use the passed transaction
			DbTransaction currentTransaction = transaction;
			if (transaction == null)
				currentTransaction = _connection.BeginTransaction();
        		
            //configure command
			command.Connection = _connection;
			command.Transaction = currentTransaction;
		    
			//delete from database
			try
			{
				command.ExecuteNonQuery();
				if (transaction == null)
					currentTransaction.Commit();
			}
			catch (DbException ex)
			{
				if (transaction == null)
					currentTransaction.Rollback();
					
			   // There is no single entity here, so a new empty Products stands for the failing
			   // row.
			   throw ExceptionHelper.FormatException(ex, new Products());
			}
		}
		
		#endregion
		
		#region Private methods...

		/// <summary>
		/// Adds an input parameter holding the given value, or DBNull when the value is null.
		/// </summary>
		/// <param name="command">The command to add the parameter to.</param>
		/// <param name="name">The parameter name.</param>
		/// <param name="value">The parameter value.</param>
		private void AddValueParameter(DbCommand command, string name, object value)
		{
			DbParameter parameter = command.CreateParameter();
			parameter.ParameterName = name;
			// ADO.NET treats a null Value as a missing parameter, so null is sent as DBNull.Value
			// to store SQL NULL.
			parameter.Value = value ?? DBNull.Value;
			command.Parameters.Add(parameter);
		}

		/// <summary>
		/// Constructs a Products object with the current data record of the provided IDataReader
		/// </summary>
		/// <param name="reader">IDataReader</param>
		/// <returns>A Products object</returns>
		private Products ConstructProducts(IDataReader reader)
		{
			// Ordinals are found by name, so the column order in the select list does not matter.
			Products products = new Products();

			//get the ordinals
			int categoryIDOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "CategoryID"));
			// The casts below unbox, so each column type must match exactly. For example, a
			// smallint column must arrive as Int16 for ReorderLevel, and any other integer type
			// throws.
			int discontinuedOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "Discontinued"));
			int productIDOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "ProductID"));
			int productNameOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "ProductName"));
			int quantityPerUnitOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "QuantityPerUnit"));
			int reorderLevelOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "ReorderLevel"));
			int supplierIDOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "SupplierID"));
			int unitPriceOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "UnitPrice"));
			int unitsInStockOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "UnitsInStock"));
			int unitsOnOrderOrdinal = reader.GetOrdinal(XMLHelper.GetFieldName("Products", "UnitsOnOrder"));

			//check for nulls
			if (!reader.IsDBNull(categoryIDOrdinal))
				products.CategoryID = (int?)reader.GetValue(categoryIDOrdinal);

			// A DBNull column is skipped and the property keeps its default: null for nullable
			// ones, false for Discontinued, 0 for ProductID.
			if (!reader.IsDBNull(discontinuedOrdinal))
				products.Discontinued = (bool)reader.GetValue(discontinuedOrdinal);

			if (!reader.IsDBNull(productIDOrdinal))
				products.ProductID = (int)reader.GetValue(productIDOrdinal);

			if (!reader.IsDBNull(productNameOrdinal))
				products.ProductName = (String)reader.GetValue(productNameOrdinal);

			if (!reader.IsDBNull(quantityPerUnitOrdinal))
				products.QuantityPerUnit = (String)reader.GetValue(quantityPerUnitOrdinal);

			if (!reader.IsDBNull(reorderLevelOrdinal))
				products.ReorderLevel = (Int16)reader.GetValue(reorderLevelOrdinal);

			if (!reader.IsDBNull(supplierIDOrdinal))
				products.SupplierID = (int?)reader.GetValue(supplierIDOrdinal);

			if (!reader.IsDBNull(unitPriceOrdinal))
				products.UnitPrice = (Decimal)reader.GetValue(unitPriceOrdinal);

			if (!reader.IsDBNull(unitsInStockOrdinal))
				products.UnitsInStock = (Int16)reader.GetValue(unitsInStockOrdinal);

			if (!reader.IsDBNull(unitsOnOrderOrdinal))
				products.UnitsOnOrder = (Int16)reader.GetValue(unitsOnOrderOrdinal);


			//return the custom object
			return products;
		}

		/// <summary>
		/// Get a list of attachmnets
		/// </summary>
		/// <param name="AttachedTypes">Types of the objects.</param>
		/// <param name="products">The main parent object.</param>
		private void GetAttachments(Products products , Type[] AttachedTypes)
		{
			// Only Categories, Suppliers and Collection<OrderDetails> are recognised. Other types
			// in the array are ignored.
			foreach (Type type in AttachedTypes)
			{
				if (type == typeof(Categories))
				{	
					ICategoriesReprository categoriesReprository = new CategoriesReprository(_dataBase,_connection);
					// A missing key leaves CategoriesSource null. Of several matches, only the
					// first row is kept.
					if (products.CategoryID.HasValue)
					{
						// The condition is built from an integer, so it holds only digits and an
						// optional minus sign.
						Collection<Categories> categoriesRows = categoriesReprository.Find(" CategoryID = " + products.CategoryID.Value.ToString());
						if (categoriesRows.Count > 0)
							products.CategoriesSource = categoriesRows[0];
					}
				}
				else if (type == typeof(Suppliers))
				{	
					ISuppliersReprository suppliersReprository = new SuppliersReprository(_dataBase,_connection);
					// A missing key leaves SuppliersSource null. Of several matches, only the
					// first row is kept.
					if (products.SupplierID.HasValue)
					{
						Collection<Suppliers> suppliersRows = suppliersReprository.Find(" SupplierID = " + products.SupplierID.Value.ToString());
						if (suppliersRows.Count > 0)
							products.SuppliersSource = suppliersRows[0];
					}
				}
				else if (type == typeof(Collection<OrderDetails>))
				{			
					IOrderDetailsReprository orderdetailsReprository = new OrderDetailsReprository(_dataBase,_connection);
					// This depends on ProductID already being read from the current row.
					products.MyOrderDetailsCollection = orderdetailsReprository.GetByProducts(products.ProductID);
				}
			}

		}

		/// <summary>
		/// Accept changes in all related objects.
		/// </summary>
		/// <param name="Types">Types of the objects.</param>
		/// <param name="products">The main parent object.</param>
		private void AcceptChanges (Products products, Collection<Type> Types)
		{
			// Every listed type is assumed loaded: a listed Categories or Suppliers needs a
			// non-null source, and a listed collection needs a non-null list.
			if (Types.Contains(typeof(Categories)))
			{	
				products.CategoriesSource.AcceptChanges();
			}
			if (Types.Contains(typeof(Suppliers)))
			{	
				products.SuppliersSource.AcceptChanges();
			}
			if (Types.Contains(typeof(Collection<OrderDetails>)))
			{			
				foreach (OrderDetails orderdetails in products.MyOrderDetailsCollection)
				{				
					orderdetails.AcceptChanges();
				}
			}
			// The parent is accepted after all of its attachments.
			products.AcceptChanges();
			
		}
		
		#endregion
	}
}
