/*
 * Reads, counts, inserts, updates and deletes order-detail rows by building SQL text and running
 * it through an Enterprise Library Database together with a shared DbConnection. Reads go through
 * Find, which builds a SELECT from XMLHelper lookups keyed by "OrderDetails", maps each row with
 * ConstructOrderDetails and, on request, loads the related Orders and Products records. Writes go
 * through Save and Delete overloads, each of which either joins a caller's transaction or begins
 * its own on the connection, and commits or rolls back only one it began. Saving one entity runs
 * in a fixed order: requested related records, then the row itself, then SaveCollections.
 */
#region NameSpaces

using System;
using System.Data;
using System.Text;
using Debugging.Entities;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using System.Collections.ObjectModel;


#endregion

namespace Debugging.DataAccess
{
    public class OrderDetailsReprository : IOrderDetailsReprository
    {
        /// <summary>
        /// Builds every command and runs the reads; Find and FindCount execute through it with no
        /// transaction argument, unlike the writes.
        /// </summary>
        private Database _dataBase;
        /// <summary>
        /// Writes are attached to this connection and every self-owned transaction is begun on it,
        /// so it has to be open before any Save or Delete that receives no transaction.
        /// </summary>
        private DbConnection _connection;

        /// <summary>
        /// Both objects are also handed to the Orders and Products repositories created in
        /// GetAttachments and SaveForiegnKey, so related work runs on the same connection.
        /// </summary>
        public OrderDetailsReprository(Database dataBase,DbConnection connection)
        {
            _dataBase = dataBase;
            _connection = connection;
        }

        #region IOrderDetailsReprository Members
        public Collection<OrderDetails> GetAll(params Type[] AttachedTypes)
        {
            // An empty condition makes Find leave out the WHERE clause, so every row is returned.
            return Find(string.Empty, AttachedTypes);
        }

        public OrderDetails GetById(int OrderID, int ProductID, params Type[] AttachedTypes)
        {
            // The key is the (OrderID, ProductID) pair; only a result of exactly one row is
            // returned, so zero matches or several matches both give null.
            Collection<OrderDetails> orderdetailsList = Find("OrderID = " + Helpers.GetWhereValue(OrderID.ToString()) + " And ProductID = " + Helpers.GetWhereValue(ProductID.ToString()), AttachedTypes);
            if (orderdetailsList.Count == 1) 
            return orderdetailsList[0]; else
            return null;
        }

        public Collection<OrderDetails> GetByOrders(int  OrderID, params Type[] AttachedTypes)
        {
            return Find(" OrderID = " +Helpers. GetWhereValue(OrderID.ToString()), AttachedTypes);
        }

        public Collection<OrderDetails> GetByProducts(int  ProductID, params Type[] AttachedTypes)
        {
            return Find(" ProductID = " +Helpers. GetWhereValue(ProductID.ToString()), AttachedTypes);
        }

        /// <summary>
        /// Generic Find for Orderdetails,method for getting a "like object",which has null values for the Null properties,
        ///									Same as "GetAll" but with condition
        /// </summary>
        /// <param name="ConditionString">excluding where clause</param>
        /// <param name="AttachedTypes">type of objects to load, excludes ancestors</param>
        /// <returns></returns>
        public Collection<OrderDetails> Find(string ConditionString, params Type[] AttachedTypes)
        {
            // Only a condition equal to string.Empty drops the WHERE; null or whitespace goes to
            // the WHERE branch and through XMLHelper.GetWhereClause.
            string SelectStatement = string.Empty;
            if (ConditionString == string.Empty)
                SelectStatement = string.Format("SELECT {0} FROM {1}", XMLHelper.GetTableColumns("OrderDetails"), XMLHelper.GetTableName("OrderDetails"));
            else
                SelectStatement = string.Format("SELECT {0} FROM {1} WHERE {2}", XMLHelper.GetTableColumns("OrderDetails"), XMLHelper.GetTableName("OrderDetails"), XMLHelper.GetWhereClause("OrderDetails",ConditionString));
            DbCommand selectCommand = _dataBase.GetSqlStringCommand(SelectStatement);
            Collection<OrderDetails> orderdetails = new Collection<OrderDetails>();
            // All rows are read into the collection before the using blocks end, so the reader is
            // closed before any attachment query runs.
            using (selectCommand)
                using (IDataReader reader = _dataBase.ExecuteReader(selectCommand))
            {
                while (reader.Read())
                {
                    orderdetails.Add(ConstructOrderDetails(reader));
                }
            }
            // Attachments cost one extra query per requested type per row, so 20 rows with Orders
            // and Products requested run 40 more queries; AcceptChanges runs on every loaded
            // entity either way.
            foreach (OrderDetails _orderdetails in orderdetails)
            {
                if (AttachedTypes.Length > 0)
                    GetAttachments(_orderdetails, AttachedTypes);
                _orderdetails.AcceptChanges();
            }

            return orderdetails;

        }
		
        /// <summary>
        /// Generic FindCount for Orderdetails, Same as "Find" but returns count of records
        /// </summary>
        /// <param name="ConditionString">excluding where clause</param>
        /// <returns></returns>
        public int FindCount(string ConditionString)
        {
            string SelectStatement = string.Empty;
            if (ConditionString == string.Empty)
                SelectStatement = string.Format("SELECT Count(*) FROM {0}", XMLHelper.GetTableName("OrderDetails"));
            else
                SelectStatement = string.Format("SELECT Count(*) FROM {0} WHERE {1}", XMLHelper.GetTableName("OrderDetails"), XMLHelper.GetWhereClause("OrderDetails",ConditionString));
            DbCommand selectCommand = _dataBase.GetSqlStringCommand(SelectStatement);
            // The cast unboxes the scalar, so it works only if the provider returns a boxed Int32;
            // any other numeric type throws InvalidCastException.
            int totalRecords = (int)_dataBase.ExecuteScalar(selectCommand);
            return totalRecords;
        }

        public void Save(Collection<OrderDetails> orderdetailsCollection, params Type[] AttachedTypes)
        {
            // Passing null makes the overload begin, commit and roll back its own transaction.
            Save(orderdetailsCollection, null, AttachedTypes);
        }

        public void Save(Collection<OrderDetails> orderdetailsCollection, DbTransaction transaction, params Type[] AttachedTypes)
        {
            // The types are copied into a Collection so that AcceptChanges can test them with
            // Contains.
            Collection<Type> Types = new Collection<Type>();
            foreach (Type _type in AttachedTypes)
                Types.Add(_type);

            DbTransaction tr;

            // A null argument means this call owns the transaction; otherwise the caller's
            // transaction is used and left for the caller to commit or roll back.
            if (transaction == null)
                tr = _connection.BeginTransaction();
            else
                tr = transaction;

            try
            {
                foreach (OrderDetails _orderdetails in orderdetailsCollection)
                { 
                    // Each item is saved with tr, so the per-item Save neither commits nor accepts
                    // changes; with an owned transaction all items commit or roll back together.
                    Save(_orderdetails, tr, AttachedTypes);
                }
                if (transaction == null)
                    tr.Commit();
            }
            catch (Exception ex)
            {
                // The rollback happens only for a transaction begun here, and the exception is
                // then rethrown to the caller.
                if (transaction == null)
                    tr.Rollback();
                throw ex;
            }
            // Change tracking is reset only after a commit made here; with a caller's transaction,
            // the entity states are left as they were.
            if (transaction == null)
            {
                foreach (OrderDetails _orderdetails in orderdetailsCollection)
                { 
                    AcceptChanges(_orderdetails, Types);					
                }
            }
        }

		//Save orderdetails with associated entities
        public void Save(OrderDetails orderdetails, params Type[] AttachedTypes)
       {
           Save(orderdetails, null, AttachedTypes);
       }


		//Save orderdetails with associated entities  
		public void Save(OrderDetails orderdetails, DbTransaction transaction, params Type[] AttachedTypes)
        {
            Collection<Type> Types = new Collection<Type>();
            foreach(Type _type in AttachedTypes)
                Types.Add(_type);

            DbTransaction tr;

            if (transaction == null)
                tr = _connection.BeginTransaction();
            else
                tr = transaction;

            try
            {
                // Requested Orders and Products records are written before the detail row, inside
                // the same transaction.
                SaveForiegnKey(orderdetails, Types, tr);
                SaveEntity(orderdetails, tr);
                SaveCollections(orderdetails, Types, tr);
                if (transaction == null)
                    tr.Commit();
            }
            catch (Exception ex)
            {
                if (transaction == null)
                    tr.Rollback();
                throw ex;
            }

            if (transaction == null)
            {
                AcceptChanges(orderdetails, Types);
            }

        }

		//To save and update the entity
        private void SaveEntity(OrderDetails orderdetails, DbTransaction transaction)
        {
            // The null check comes before any state test; an Unchanged entity issues no SQL at
            // all.
            if (orderdetails == null)
                throw new ArgumentException("OrderDetails can not be null");
            string Command = string.Empty;
            DbCommand dbcommand = null;
            if (orderdetails.EntityState == EntityState.Unchanged)
                return;
            else if (orderdetails.EntityState == EntityState.Added)
            {
                // The five values are placed in this fixed order (Discount, OrderID, ProductID,
                // Quantity, UnitPrice), so the column list from XMLHelper.GetNonIdentityColumns
                // has to name the same columns in the same order.
                Command = string.Format("INSERT INTO {0} ({1}) VALUES({2},{3},{4},{5},{6})", 
                XMLHelper.GetTableName("OrderDetails"),XMLHelper.GetNonIdentityColumns("OrderDetails"),Helpers.GetPropertyValue(orderdetails, "Discount"),Helpers.GetPropertyValue(orderdetails, "OrderID"),Helpers.GetPropertyValue(orderdetails, "ProductID"),Helpers.GetPropertyValue(orderdetails, "Quantity"),Helpers.GetPropertyValue(orderdetails, "UnitPrice"));
                dbcommand = _dataBase.GetSqlStringCommand(Command);
            }
            else if (orderdetails.EntityState == EntityState.Changed)
            {
                // Only properties reported as changed go into the SET list, so unchanged columns
                // are not rewritten.
                Collection<string> ChangedProperties = orderdetails.ChangedProperties();
                StringBuilder SQLUpdate = new StringBuilder(string.Format("UPDATE {0} SET ",XMLHelper.GetTableName("OrderDetails")));
                foreach (string Temp in ChangedProperties)
                {
                    SQLUpdate.AppendFormat("{0} = {1}, ", Temp, Helpers.GetPropertyValue(orderdetails, Temp));
                }
                // Drops the trailing ", " left by the loop; with Quantity and UnitPrice changed,
                // "SET Quantity = q, UnitPrice = p, " becomes "SET Quantity = q, UnitPrice = p".
                SQLUpdate.Remove(SQLUpdate.Length - 2, 2);
                // The row is matched on the OriginalData keys, so an update that changes OrderID
                // or ProductID still finds the stored row.
                SQLUpdate.AppendFormat(" WHERE {0}", XMLHelper.GetWhereClause("OrderDetails",string.Format(" OrderID = " + Helpers.GetWhereValue(orderdetails.OriginalData.OrderID.ToString()) + " And  ProductID = " + Helpers.GetWhereValue(orderdetails.OriginalData.ProductID.ToString()))));
                Command = SQLUpdate.ToString();
                dbcommand = _dataBase.GetSqlStringCommand(Command);
            }
            // Commands from GetSqlStringCommand are bound to the shared connection and the current
            // transaction here, so the statement runs inside that transaction.
            dbcommand.Connection = _connection;
            dbcommand.Transaction = transaction;
            try
            {
                dbcommand.ExecuteNonQuery();
            }
            catch (DbException dbex)
            {
                // A DbException is rethrown as the exception built by ExceptionHelper from the
                // entity; exceptions of other types pass through unchanged.
                throw ExceptionHelper.FormatException(dbex, orderdetails);
            }
        }


        /// <summary>
        /// Related records are saved only for types in the list, using the OrdersSource and
        /// ProductsSource properties and the given transaction, so the nested repositories do not
        /// commit on their own.
        /// </summary>
        private void SaveForiegnKey(OrderDetails orderdetails, Collection<Type> Types, DbTransaction transaction)
        {
        	if(Types.Contains(typeof(Orders)))
			{
				try
				{
					IOrdersReprository iOrders = new OrdersReprository(_dataBase,_connection);
				iOrders.Save(orderdetails.OrdersSource,transaction);
				}
				catch (DbException ex)
				{
					throw ex;
				}
			}
		
		if(Types.Contains(typeof(Products)))
			{
				try
				{
					IProductsReprository iProducts = new ProductsReprository(_dataBase,_connection);
				iProducts.Save(orderdetails.ProductsSource,transaction);
				}
				catch (DbException ex)
				{
					throw ex;
				}
			}
		}

		//Save child entities
        private void SaveCollections(OrderDetails orderdetails, Collection<Type> Types, DbTransaction transaction)
        {
        }

        public void Delete(OrderDetails orderdetails)
        {
            Delete(orderdetails, null);
        }


        public void Delete(OrderDetails orderdetails, DbTransaction transaction)
        {
            // The row to delete is matched on the OriginalData keys, not on the current property
            // values.
            string Command = string.Format("DELETE FROM {0} WHERE {1}", XMLHelper.GetTableName("OrderDetails"), XMLHelper.GetWhereClause("OrderDetails", string.Format(" OrderID = " +  Helpers. GetWhereValue(orderdetails.OriginalData.OrderID.ToString()) + " And  ProductID = " +  Helpers. GetWhereValue(orderdetails.OriginalData.ProductID.ToString()))));
            DbCommand dbCommand = _dataBase.GetSqlStringCommand(Command);
            DbTransaction tr;

            if (transaction == null)
                tr = _connection.BeginTransaction();
           else
                tr = transaction;
            dbCommand.Connection = _connection;
            dbCommand.Transaction = tr;
            try
            {
                dbCommand.ExecuteNonQuery();
                if (transaction == null)
                    tr.Commit();
            }
            catch (DbException dbex)
            {
                if (transaction == null)
                    tr.Rollback();
                throw ExceptionHelper.FormatException(dbex, orderdetails);
            }
        }



        public void Delete(Collection<OrderDetails> orderdetailsCollection)
        {
            Delete(orderdetailsCollection, null);
        }


        /// <summary>
        /// Each item is deleted with tr, so with an owned transaction the whole collection is
        /// committed once at the end.
        /// </summary>
        public void Delete(Collection<OrderDetails> orderdetailsCollection, DbTransaction transaction)
        {
            DbTransaction tr;

           if (transaction == null)
                tr = _connection.BeginTransaction();
          else
                tr = transaction;

            try
            {
                foreach (OrderDetails _temp in orderdetailsCollection)
                {
                    Delete(_temp, tr);
                }
                if (transaction == null)
                    tr.Commit();
            }
            catch (InvalidEntityException ex)
            {
                if (transaction == null)
                    tr.Rollback();
                throw ex;
            }
        }



        public void Delete(string ConditionString)
        {
            Delete(ConditionString, null);
        }

        public void Delete(string ConditionString, DbTransaction transaction)
        {
            // This overload always emits a WHERE clause; the condition text goes to
            // XMLHelper.GetWhereClause as it is given.
            string Command = string.Format("DELETE FROM {0} WHERE {1}",XMLHelper.GetTableName("OrderDetails"),XMLHelper.GetWhereClause("OrderDetails",ConditionString));
            DbCommand dbCommand =_dataBase.GetSqlStringCommand( Command);
            DbTransaction tr;

            if (transaction == null)
                tr = _connection.BeginTransaction();
            else
                tr = transaction;
            dbCommand.Connection = _connection;
            dbCommand.Transaction = tr;
            try
            {
                dbCommand.ExecuteNonQuery();
                if (transaction == null)
                    tr.Commit();
            }
            catch (DbException dbex)
            {
                if (transaction == null)
                    tr.Rollback();
                // No single entity is involved, so a new empty OrderDetails is passed for
                // formatting the exception.
                throw ExceptionHelper.FormatException(dbex, new OrderDetails());
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Each column is found through XMLHelper.GetFieldName and then GetOrdinal, which throws if
        /// the mapped name is missing from the result. A null column leaves the property at its
        /// default value. The casts unbox, so the database types have to match exactly: Discount
        /// has to come back as float and Quantity as Int16, or the cast throws
        /// InvalidCastException.
        /// </summary>
        private OrderDetails ConstructOrderDetails(IDataReader reader)
        {
            OrderDetails orderdetails = new OrderDetails();
            int Discount = reader.GetOrdinal(XMLHelper.GetFieldName("OrderDetails","Discount"));
            if (!reader.IsDBNull(Discount))
            {
            orderdetails.Discount = (float) reader.GetValue(Discount);
            }
            int OrderID = reader.GetOrdinal(XMLHelper.GetFieldName("OrderDetails","OrderID"));
            if (!reader.IsDBNull(OrderID))
            {
            orderdetails.OrderID = (int) reader.GetValue(OrderID);
            }
            int ProductID = reader.GetOrdinal(XMLHelper.GetFieldName("OrderDetails","ProductID"));
            if (!reader.IsDBNull(ProductID))
            {
            orderdetails.ProductID = (int) reader.GetValue(ProductID);
            }
            int Quantity = reader.GetOrdinal(XMLHelper.GetFieldName("OrderDetails","Quantity"));
            if (!reader.IsDBNull(Quantity))
            {
            orderdetails.Quantity = (Int16) reader.GetValue(Quantity);
            }
            int UnitPrice = reader.GetOrdinal(XMLHelper.GetFieldName("OrderDetails","UnitPrice"));
            if (!reader.IsDBNull(UnitPrice))
            {
            orderdetails.UnitPrice = (decimal) reader.GetValue(UnitPrice);
            }									
            return orderdetails;

        }


        /// <summary>
        /// Types other than Orders and Products are ignored. Each lookup takes element [0] of the
        /// Find result, so a missing related row throws ArgumentOutOfRangeException from the
        /// Collection indexer.
        /// </summary>
        private void GetAttachments(OrderDetails orderdetails, params Type[] AttachedTypes)
        {
            foreach (Type TempType in AttachedTypes)
            {
                if (TempType == typeof(Orders))
                {
                    IOrdersReprository iOrders = new OrdersReprository(_dataBase,_connection);
                     orderdetails.OrdersSource = iOrders.Find(string.Format(" OrderID = "+orderdetails.OrderID.ToString()))[0];                     
                }
                else if (TempType == typeof(Products))
                {
                    IProductsReprository iProducts = new ProductsReprository(_dataBase,_connection);
                     orderdetails.ProductsSource = iProducts.Find(string.Format(" ProductID = "+orderdetails.ProductID.ToString()))[0];                     
                }
                
            }
        }


        /// <summary>
        /// Related records are accepted only for the types that were saved with the entity, and the
        /// entity itself is accepted last.
        /// </summary>
        private void AcceptChanges(OrderDetails orderdetails, Collection<Type> Types)
        {
			   if(Types.Contains(typeof(Orders)))
				 orderdetails.OrdersSource.AcceptChanges();
			   if(Types.Contains(typeof(Products)))
				 orderdetails.ProductsSource.AcceptChanges();
            orderdetails.AcceptChanges();
        }

        #endregion

    }

}
