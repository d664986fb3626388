/*
 * Reads, counts, saves and deletes entities of type TEntity by using mapping metadata that the
 * constructor loads into _entities. Methods ending in IQ build SQL text from that metadata, and
 * methods ending in SP call stored procedures in the dbo schema. Before each metadata lookup, the
 * method points the static MapperHelper.Entities at this instance's list and then fetches the
 * mapping by TEntity's short type name. Entity state is reached by reflection on member names:
 * EntityState, OriginalData, ChangedProperties, AcceptChanges and EqualOriginal. A save first
 * writes the named parent entities, then the entity's own row, then the named child collections. A
 * related type is handled by a new Repository of that type, which is built by reflection and
 * shares the same Database, connection and transaction.
 */
namespace Norderio.Sculpture.DAAB.Repository
{
    #region Using Directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Collections.ObjectModel;
    using System.Data.Common;
    using Microsoft.Practices.EnterpriseLibrary.Data;
    using Norderio.Sculpture.DAAB.Entities;
    using Dravivo.Sculpture.Reprository;
    using System.Data;
    using System.Text;

    #endregion

    /// <summary>
    /// TEntity has no constraints, but the code needs a public parameterless constructor (used by
    /// ConstructEntity) and a type name that matches an entry in the mapping metadata. It also
    /// reaches the members it uses by name, so a missing member shows up only at run time as a null
    /// from GetProperty or GetMethod, which then throws NullReferenceException.
    /// </summary>
    public class Repository<TEntity>
    {
        #region Private & Protected Fields 

        /// <summary>
        /// Creates the commands and parameters, and runs the reads and scalar counts through
        /// ExecuteReader and ExecuteScalar, which are not given _connection or any transaction.
        /// </summary>
        protected Database _dataBase;
        /// <summary>
        /// Save and delete commands are bound to this connection and to a transaction begun on it,
        /// so it must be open before any save or delete. It is also passed unchanged to the
        /// repositories built for related types.
        /// </summary>
        protected DbConnection _connection;
        /// <summary>
        /// Mapping metadata for all entity types loaded from the configuration source.
        /// MapperHelper.Entities is static and shared, so each method reassigns it from this field
        /// before a lookup, in case another repository has replaced it.
        /// </summary>
        protected List<Entity> _entities;

        /// <summary>
        /// Loads the metadata in the constructors. Its Assembly is later used to resolve related
        /// entity types by name and to construct their repositories.
        /// </summary>
        private Configuration _cfg = new Configuration();

        #endregion

        #region Constructors 

        /// <summary>
        /// The four constructors differ only in how _cfg loads the entity list: from an assembly
        /// name, an Assembly, or a resource path within either. The repositories built for related
        /// types use the Assembly overload.
        /// </summary>
        public Repository(Database dataBase, DbConnection connection, string assemblyName)
        {
            _dataBase = dataBase;
            _connection = connection;
            _entities = _cfg.AddAssembly(assemblyName);
        }

        public Repository(Database dataBase, DbConnection connection, Assembly assembly)
        {
            _dataBase = dataBase;
            _connection = connection;
            _entities = _cfg.AddAssembly(assembly);
        }

        public Repository(Database dataBase, DbConnection connection, string path, string assemblyName)
        {
            _dataBase = dataBase;
            _connection = connection;
            _entities = _cfg.AddResource(path, assemblyName);
        }

        public Repository(Database dataBase, DbConnection connection, string path, Assembly assembly)
        {
            _dataBase = dataBase;
            _connection = connection;
            _entities = _cfg.AddResource(path, assembly);
        }

        #endregion 

        #region Methods 

        #region Find Methods 

        /// <summary>
        /// The empty condition makes FindIQ omit the WHERE clause, so every row of the mapped table
        /// is returned.
        /// </summary>
        public Collection<TEntity> GetAllIQ(params string[] AttachedProperties)
        {
            return FindIQ(string.Empty, AttachedProperties);
        }

        /// <summary>
        /// Runs a parameterless procedure and maps each row with ConstructEntity. The procedure's
        /// result set must contain a column for every mapped member, because ConstructEntity looks
        /// up each one by name on every row.
        /// </summary>
        public Collection<TEntity> GetAllSP(string SPName, params string[] AttachedProperties)
        {
            DbCommand RepositoryCommand;
            Collection<TEntity> entityCollection;

            // SPName is the bare procedure name; for example "GetProducts" becomes
            // "dbo.GetProducts".
            RepositoryCommand = _dataBase.GetStoredProcCommand("dbo." + SPName);

            entityCollection = new Collection<TEntity>();

            using (RepositoryCommand)
            {
                using (IDataReader RepositoryReader = _dataBase.ExecuteReader(RepositoryCommand))
                {
                    while (RepositoryReader.Read())
                    {
                        entityCollection.Add(ConstructEntity(RepositoryReader));
                    }
                }
            }

            // Attachments and AcceptChanges are applied only after the reader is disposed. This
            // keeps the nested FindIQ queries run by GetAttachments from overlapping the open
            // reader.
            foreach (TEntity entity in entityCollection)
            {
                if (AttachedProperties.Length > 0)
                    GetAttachments(entity, AttachedProperties);

                // Called on each entity after its attachments are assigned.
                entity.GetType().GetMethod("AcceptChanges").Invoke(entity, null);
            }

            return entityCollection;
        }

        /// <summary>
        /// Builds "SELECT &lt;columns&gt; FROM &lt;table&gt;", adding " WHERE &lt;clause&gt;" when
        /// a condition is given. The clause is the translation that MapperHelper.GetWhereClause
        /// makes of ConditionString for this entity. For example, with table Products and a
        /// non-empty condition, the text is "SELECT &lt;mapped columns&gt; FROM Products WHERE
        /// &lt;translated condition&gt;".
        /// </summary>
        public Collection<TEntity> FindIQ(string ConditionString, params string[] AttachedProperties)
        {
            string RepositoryCommandText = string.Empty;

            MapperHelper.Entities = _entities;

            // The lookup uses the short type name without the namespace, so two entity types with
            // the same name in different namespaces resolve to the same mapping.
            Entity entity = MapperHelper.GetEntity(typeof(TEntity).Name);


            // Only an exact empty string drops the WHERE clause; a null condition takes the else
            // branch and is passed to GetWhereClause.
            if (ConditionString == string.Empty)
                RepositoryCommandText = string.Format("SELECT {0} FROM {1}", MapperHelper.GetTableColumns(entity.Name), entity.TableName);
            else
                RepositoryCommandText = string.Format("SELECT {0} FROM {1} WHERE {2}", MapperHelper.GetTableColumns(entity.Name), entity.TableName, MapperHelper.GetWhereClause(entity.Name, ConditionString));

            // This command is not bound to _connection or to any transaction. It runs through the
            // Database's own ExecuteReader.
            DbCommand RepositoryCommand = _dataBase.GetSqlStringCommand(RepositoryCommandText);

            Collection<TEntity> entityCollection = new Collection<TEntity>();

            using (RepositoryCommand)
            {
                using (IDataReader RepositoryReader = _dataBase.ExecuteReader(RepositoryCommand))
                {
                    while (RepositoryReader.Read())
                    {
                        entityCollection.Add(ConstructEntity(RepositoryReader));
                    }
                }
            }

            foreach (TEntity entitys in entityCollection)
            {
                if (AttachedProperties.Length > 0)
                GetAttachments(entitys, AttachedProperties);

                entitys.GetType().GetMethod("AcceptChanges").Invoke(entitys, null);
            }

            return entityCollection;
        }

        /// <summary>
        /// Sends the table name and the translated condition to dbo.Find as the parameters Table
        /// and Where, and the procedure decides how to combine them. Unlike FindIQ, an empty
        /// condition is still passed through GetWhereClause.
        /// </summary>
        public Collection<TEntity> FindSP(string ConditionString, params string[] AttachedProperties)
        {
            MapperHelper.Entities = _entities;
            Entity entity = MapperHelper.GetEntity(typeof(TEntity).Name);

            DbCommand RepositoryCommand = _dataBase.GetStoredProcCommand("dbo.Find");
            _dataBase.AddInParameter(RepositoryCommand, "Table", DbType.String, entity.TableName);
            _dataBase.AddInParameter(RepositoryCommand, "Where", DbType.String, MapperHelper.GetWhereClause(entity.Name, ConditionString));

            Collection<TEntity> entityCollection = new Collection<TEntity>();

            using (RepositoryCommand)
            {
                using (IDataReader RepositoryReader = _dataBase.ExecuteReader(RepositoryCommand))
                {
                    while (RepositoryReader.Read())
                    {
                        entityCollection.Add(ConstructEntity(RepositoryReader));
                    }
                }
            }

            foreach (TEntity entitys in entityCollection)
            {
                if (AttachedProperties.Length > 0)
                    GetAttachments(entitys, AttachedProperties);

                entitys.GetType().GetMethod("AcceptChanges").Invoke(entitys, null);
            }

            return entityCollection;
        }

        /// <summary>
        /// Returns the row count for the table, optionally filtered the same way FindIQ filters.
        /// </summary>
        public int FindCountIQ(string ConditionString)
        {
            MapperHelper.Entities = _entities;
            Entity entity = MapperHelper.GetEntity(typeof(TEntity).Name);

            string RepositoryCommandText = string.Empty;

            if (ConditionString == string.Empty)
                RepositoryCommandText = string.Format("SELECT Count(*) FROM {0}", entity.TableName);
            else
                RepositoryCommandText = string.Format("SELECT Count(*) FROM {0} WHERE {1}", entity.TableName, MapperHelper.GetWhereClause(entity.Name, ConditionString));

            DbCommand RepositoryCommand = _dataBase.GetSqlStringCommand(RepositoryCommandText);

            // The (int) cast unboxes the scalar, so the provider must return a boxed Int32; any
            // other numeric type throws InvalidCastException.
            int Total = (int)_dataBase.ExecuteScalar(RepositoryCommand);

            return Total;
        }

        /// <summary>
        /// Same contract as FindSP, but against dbo.FindCount, and the scalar result must be a
        /// boxed Int32.
        /// </summary>
        public int FindCountSP(string ConditionString)
        {
            MapperHelper.Entities = _entities;
            Entity entity = MapperHelper.GetEntity(typeof(TEntity).Name);

            DbCommand RepositoryCommand = _dataBase.GetStoredProcCommand("dbo.FindCount");
            _dataBase.AddInParameter(RepositoryCommand, "Table", DbType.String, entity.TableName);
            _dataBase.AddInParameter(RepositoryCommand, "Where", DbType.String, MapperHelper.GetWhereClause(entity.Name, ConditionString));

            int Total = (int)_dataBase.ExecuteScalar(RepositoryCommand);

            return Total;
        }

        #endregion

        #region Save Methods 

        /// <summary>
        /// With a null transaction, the overload opens, commits and accepts changes on its own.
        /// </summary>
        public void SaveIQ(Collection<TEntity> entityCollection, params string[] AttachedProperties)
        {
            SaveIQ(entityCollection, null, AttachedProperties);
        }

        /// <summary>
        /// Saves the whole collection in one transaction. Each item goes through the single-entity
        /// overload with RepositoryTransaction passed in, so the inner calls neither commit nor
        /// accept changes. That work happens here once, for the whole batch.
        /// </summary>
        public void SaveIQ(Collection<TEntity> entityCollection, DbTransaction transaction, params string[] AttachedProperties)
        {
            MapperHelper.Entities = _entities;
            Entity entity = MapperHelper.GetEntity(typeof(TEntity).Name);

            Collection<string> Properties = new Collection<string>();

            foreach (string attachedProperty in AttachedProperties)
                Properties.Add(attachedProperty);

            DbTransaction RepositoryTransaction;

            // A null transaction means this call owns the transaction. BeginTransaction requires
            // _connection to be open.
            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            try
            {
                foreach (TEntity entities in entityCollection)
                {
                    SaveIQ(entities, RepositoryTransaction, AttachedProperties);
                }

                // Commits only a transaction this call began; a caller-supplied transaction is
                // left for the caller to commit.
                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (InvalidEntityException Ex)
            {
                // Rollback runs only for an InvalidEntityException. Any other exception leaves
                // this method without a Commit or Rollback here.
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                throw Ex;
            }

            // Changes are accepted only after this call's own commit. Under a caller's
            // transaction, the entities and their attachments keep their pending state.
            if (transaction == null)
                foreach (TEntity entities in entityCollection)
                {
                    AcceptChanges(entities, AttachedProperties);
                }
        }

        public void SaveIQ(TEntity entity, params string[] AttachedProperties)
        {
            SaveIQ(entity, null, AttachedProperties);
        }

        /// <summary>
        /// Writes the parents named in AttachedProperties, then the entity's own row, then the
        /// named child collections, all on one transaction. Rows the entity refers to are therefore
        /// written before its own row, and rows that refer to it are written after.
        /// </summary>
        public void SaveIQ(TEntity entity, DbTransaction transaction, params string[] AttachedProperties)
        {
            MapperHelper.Entities = _entities;
            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);

            // A Collection copy of AttachedProperties, so that SaveForiegnKey and SaveCollections
            // can use Contains to test relation names.
            Collection<string> Properties = new Collection<string>();

            foreach (string attachedProperty in AttachedProperties)
                Properties.Add(attachedProperty);

            DbTransaction RepositoryTransaction;

            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            try
            {
                SaveForiegnKey(entity, Properties, RepositoryTransaction);
                SaveEntityIQ(entity, RepositoryTransaction);
                SaveCollections(entity, Properties, RepositoryTransaction);

                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (InvalidEntityException Ex)
            {
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                throw Ex;
            }

            // AcceptChanges is applied to the entity and its named attachments only after this
            // call commits its own transaction.
            if (transaction == null)
                AcceptChanges(entity, AttachedProperties);
        }

        public void SaveSP(Collection<TEntity> entityCollection, string SPName, params string[] AttachedProperties)
        {
            SaveSP(entityCollection, null, SPName, AttachedProperties);
        }

        /// <summary>
        /// SPName is an "insert,update" pair that is passed unchanged to the save of each entity,
        /// all inside one transaction. Parents and children are still written through SaveIQ, not
        /// through a procedure.
        /// </summary>
        public void SaveSP(Collection<TEntity> entityCollection, DbTransaction transaction, string SPName, params string[] AttachedProperties)
        {
            MapperHelper.Entities = _entities;
            Entity entity = MapperHelper.GetEntity(typeof(TEntity).Name);

            Collection<string> Properties = new Collection<string>();

            foreach (string attachedProperty in AttachedProperties)
                Properties.Add(attachedProperty);

            DbTransaction RepositoryTransaction;

            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            try
            {
                foreach (TEntity entitys in entityCollection)
                {
                    SaveSP(entitys, RepositoryTransaction, SPName, AttachedProperties);
                }

                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (InvalidEntityException Ex)
            {
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                throw Ex;
            }

            if (transaction == null)
                foreach (TEntity entitys in entityCollection)
                {
                    AcceptChanges(entitys, AttachedProperties);
                }
        }

        public void SaveSP(TEntity entity, string SPName, params string[] AttachedProperties)
        {
            SaveSP(entity, null, SPName, AttachedProperties);
        }

        /// <summary>
        /// Follows the same order and transaction rules as the single-entity SaveIQ. Only the
        /// entity's own row is written through a stored procedure, chosen from SPName by
        /// SaveEntitySP.
        /// </summary>
        public void SaveSP(TEntity entity, DbTransaction transaction, string SPName, params string[] AttachedProperties)
        {
            MapperHelper.Entities = _entities;
            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);

            Collection<string> Properties = new Collection<string>();

            foreach (string attachedProperty in AttachedProperties)
                Properties.Add(attachedProperty);

            DbTransaction RepositoryTransaction;

            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            try
            {
                SaveForiegnKey(entity, Properties, RepositoryTransaction);
                SaveEntitySP(entity, RepositoryTransaction, SPName);
                SaveCollections(entity, Properties, RepositoryTransaction);

                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (InvalidEntityException Ex)
            {
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                throw Ex;
            }

            if (transaction == null)
                AcceptChanges(entity, AttachedProperties);
        }

        /// <summary>
        /// Chooses the statement from EntityState. Unchanged returns without touching the database,
        /// Added builds an INSERT, and Changed builds an UPDATE. Any other state leaves
        /// _RepositoryCommand null, so the Connection assignment below throws
        /// NullReferenceException.
        /// </summary>
        private void SaveEntityIQ(TEntity entity, DbTransaction transaction)
        {
            MapperHelper.Entities = _entities;
            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);

            // Runs before any reflection on the entity, so a null argument fails with
            // ArgumentException rather than NullReferenceException.
            if (entity == null)
                throw new ArgumentException("entity can not be null");

            string RepositoryCommandText = string.Empty;
            DbCommand _RepositoryCommand = null;

            if ((EntityState)entity.GetType().GetProperty("EntityState").GetValue(entity, null) == EntityState.Unchanged)
                return;
            else if ((EntityState)entity.GetType().GetProperty("EntityState").GetValue(entity, null) == EntityState.Added)
            {
                string values = string.Empty;
                string outputParams = string.Empty;

                // Each identity column becomes an output assignment, and each other column becomes
                // a parameter placeholder in member order. For example, members Id (identity),
                // Name and Price on table Products give VALUES(@Name, @Price) followed by "SET @Id
                // = SCOPE_IDENTITY() ".
                foreach (Member member in entityDecoration.Members)
                {
                    if (member.IsIdentity)
                    {
                        outputParams += "SET @" + member.ColumnName + " = SCOPE_IDENTITY() ";
                    }
                    else
                        values += "@" + member.ColumnName + ", ";
                }

                // Removes the trailing ", ". If every member is an identity, values stays empty
                // and the text contains "VALUES()".
                if (!string.IsNullOrEmpty(values))
                    values = values.Remove(values.LastIndexOf(", "));

                // The column list comes from GetNonIdentityColumns, which must list the columns in
                // the same order as the placeholders built from Members. Otherwise values land in
                // the wrong columns.
                RepositoryCommandText = string.Format("INSERT INTO {0} ({1}) VALUES(" + values + ")" + outputParams,
                    entityDecoration.TableName, MapperHelper.GetNonIdentityColumns(entityDecoration.Name));

                _RepositoryCommand = _dataBase.GetSqlStringCommand(RepositoryCommandText);

                // Parameter names are the bare column names that match the @-placeholders. A null
                // property value is sent as DBNull.Value, and each identity column gets an output
                // parameter sized by DbSize.
                foreach (Member member in entityDecoration.Members)
                {
                    if (member.IsIdentity)
                    {
                        _dataBase.AddOutParameter(_RepositoryCommand, member.ColumnName,
                            SculptureHelpers.GetGenericDBType(member.DbType), member.DbSize);
                    }
                    else
                    {
                        _dataBase.AddInParameter(_RepositoryCommand, member.ColumnName,
                            SculptureHelpers.GetGenericDBType(member.DbType),
                            entity.GetType().GetProperty(member.Name).GetValue(entity, null) ?? DBNull.Value);
                    }
                }
            }
            else if ((EntityState)entity.GetType().GetProperty("EntityState").GetValue(entity, null) == EntityState.Changed)
            {
                // ChangedProperties returns property names. Only names that match a mapped member
                // become SET items, and any other name is skipped.
                Collection<string> changedMembers = (Collection<string>)entity.GetType().GetMethod("ChangedProperties").Invoke(entity, null);

                StringBuilder StrBld = new StringBuilder(string.Format("UPDATE {0} SET ",
                    entityDecoration.TableName));

                List<Member> setMembers = new List<Member>();

                foreach (string ChangedMember in changedMembers)
                {
                    foreach (Member member in entityDecoration.Members)
                    {
                        if (member.Name == ChangedMember)
                        {
                            // The left side is the mapped column of the changed property, and the
                            // right side is a parameter named after the member's column. For
                            // example, a changed Name gives "Name = @Name, ".
                            StrBld.AppendFormat("{0} = @{1}, ",
                                MapperHelper.GetColumnName(MapperHelper.GetEntity(typeof(TEntity).Name).Name, ChangedMember),
                                member.ColumnName);
                            setMembers.Add(member);
                            break;
                        }
                    }
                }

                // Removes the trailing ", " of the last SET item. This step assumes at least one
                // item was appended; with none, it removes the last two characters of "SET "
                // instead.
                StrBld.Remove(StrBld.Length - 2, 2);

                string StrWhere = string.Empty;

                // The row is matched by its primary key columns against @Original parameters. For
                // example, key Id gives "WHERE Id = @OriginalId", so a key edited in memory still
                // finds the stored row.
                foreach (Member member in entityDecoration.Members)
                {
                    if (member.IsPrimaryKey)
                        StrWhere += member.ColumnName + " = @Original" + member.ColumnName + " And ";
                }

                if (!string.IsNullOrEmpty(StrWhere))
                    StrWhere = StrWhere.Remove(StrWhere.LastIndexOf(" And "));

                StrBld.AppendFormat(" WHERE {0}", StrWhere);

                RepositoryCommandText = StrBld.ToString();

                _RepositoryCommand = _dataBase.GetSqlStringCommand(RepositoryCommandText);

                // Only the members collected in setMembers get value parameters, which matches the
                // placeholders in the SET list.
                foreach (Member member in setMembers)
                {
                    _dataBase.AddInParameter(_RepositoryCommand, member.ColumnName,
                        SculptureHelpers.GetGenericDBType(member.DbType),
                        entity.GetType().GetProperty(member.Name).GetValue(entity, null) ?? DBNull.Value);
                }

                // Original key values are read from public fields of the OriginalData object,
                // using GetField rather than GetProperty. OriginalData must therefore expose a
                // field for each key member.
                foreach (Member member in entityDecoration.Members)
                {
                    if (member.IsPrimaryKey)
                        _dataBase.AddInParameter(_RepositoryCommand, "Original" + member.ColumnName,
                            SculptureHelpers.GetGenericDBType(member.DbType),
                            entity.GetType().GetProperty("OriginalData").GetValue(entity, null).GetType().GetField(member.Name).GetValue(entity.GetType().GetProperty("OriginalData").GetValue(entity, null)) ?? DBNull.Value);
                }
            }

            // ExecuteNonQuery is called on the command itself rather than through _dataBase, so it
            // needs both the connection and the transaction set here.
            _RepositoryCommand.Connection = _connection;
            _RepositoryCommand.Transaction = transaction;

            try
            {
                _RepositoryCommand.ExecuteNonQuery();

                // The state is still Added because AcceptChanges has not run yet. Each generated
                // identity is copied back into its property as the output parameter returns it, so
                // the property type must accept that value.
                foreach (Member member in entityDecoration.Members)
                {
                    if (member.IsIdentity)
                    {
                        if ((EntityState)entity.GetType().GetProperty("EntityState").GetValue(entity, null) == EntityState.Added)
                        {
                            entity.GetType().GetProperty(member.Name).SetValue(entity, _dataBase.GetParameterValue(_RepositoryCommand, member.ColumnName), null);
                        }
                    }
                }
            }
            catch (DbException Ex)
            {
                // A database error is converted by ExceptionHelper.FormatException, along with the
                // entity cast to EntityBase. The cast yields null when TEntity does not derive
                // from EntityBase.
                throw ExceptionHelper.FormatException(Ex, entity as EntityBase);
            }
        }

        /// <summary>
        /// SPName holds the insert and update procedure names separated by a comma. For example,
        /// "Products_Insert,Products_Update" runs dbo.Products_Insert for Added and
        /// dbo.Products_Update for Changed. Without a comma, IndexOf returns -1, so the insert path
        /// throws ArgumentOutOfRangeException and the update path uses the whole string.
        /// </summary>
        private void SaveEntitySP(TEntity entity, DbTransaction transaction, string SPName)
        {
            MapperHelper.Entities = _entities;
            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);

            if (entity == null)
                throw new ArgumentException("entity can not be null");

            DbCommand _RepositoryCommand = null;

            if ((EntityState)entity.GetType().GetProperty("EntityState").GetValue(entity, null) == EntityState.Unchanged)
                return;
            else if ((EntityState)entity.GetType().GetProperty("EntityState").GetValue(entity, null) == EntityState.Added ||
                (EntityState)entity.GetType().GetProperty("EntityState").GetValue(entity, null) == EntityState.Changed)
            {
                if ((EntityState)entity.GetType().GetProperty("EntityState").GetValue(entity, null) == EntityState.Added)
                {
                    _RepositoryCommand = _dataBase.GetStoredProcCommand("dbo." + SPName.Substring(0, SPName.IndexOf(',')));

                    foreach (Member member in entityDecoration.Members)
                    {
                        if (!member.IsIdentity)
                        {
                            // The parameter for a reference type or a nullable member is added
                            // only when its value is non-null. A null value is left out of the
                            // call, so the procedure needs a default for it. A non-nullable value
                            // type is always sent.
                            if (!(member.Type.IsValueType && !member.IsNullable))
                            {
                                if (entity.GetType().GetProperty(member.Name).GetValue(entity, null) != null)
                                    _dataBase.AddInParameter(_RepositoryCommand, member.ColumnName,
                                        SculptureHelpers.GetGenericDBType(member.DbType), entity.GetType().GetProperty(member.Name).GetValue(entity, null));
                            }
                            else
                            {
                                _dataBase.AddInParameter(_RepositoryCommand, member.ColumnName,
                                    SculptureHelpers.GetGenericDBType(member.DbType), entity.GetType().GetProperty(member.Name).GetValue(entity, null));
                            }
                        }
                        else
                            _dataBase.AddOutParameter(_RepositoryCommand, member.ColumnName,
                                    SculptureHelpers.GetGenericDBType(member.DbType), member.DbSize);
                    }
                }
                else
                {
                    _RepositoryCommand = _dataBase.GetStoredProcCommand("dbo." + SPName.Substring(SPName.IndexOf(',') + 1));

                    // On update, identity members are sent as input parameters carrying their
                    // current values. No OriginalData values are passed, unlike SaveEntityIQ,
                    // which matches the row on original keys.
                    foreach (Member member in entityDecoration.Members)
                    {
                        if (!member.IsIdentity)
                        {
                            if (!(member.Type.IsValueType && !member.IsNullable))
                            {
                                if (entity.GetType().GetProperty(member.Name).GetValue(entity, null) != null)
                                    _dataBase.AddInParameter(_RepositoryCommand, member.ColumnName,
                                        SculptureHelpers.GetGenericDBType(member.DbType), entity.GetType().GetProperty(member.Name).GetValue(entity, null));
                            }
                            else
                                _dataBase.AddInParameter(_RepositoryCommand, member.ColumnName,
                                    SculptureHelpers.GetGenericDBType(member.DbType), entity.GetType().GetProperty(member.Name).GetValue(entity, null));
                        }
                        else
                            _dataBase.AddInParameter(_RepositoryCommand, member.ColumnName,
                                SculptureHelpers.GetGenericDBType(member.DbType), entity.GetType().GetProperty(member.Name).GetValue(entity, null));
                    }
                }
            }

            _RepositoryCommand.Connection = _connection;
            _RepositoryCommand.Transaction = transaction;

            try
            {
                _RepositoryCommand.ExecuteNonQuery();

                // Copies the generated identity values back into the entity's properties only when
                // the procedure ran as an insert.
                foreach (Member member in entityDecoration.Members)
                {
                    if (member.IsIdentity)
                    {
                        if ((EntityState)entity.GetType().GetProperty("EntityState").GetValue(entity, null) == EntityState.Added)
                            entity.GetType().GetProperty(member.Name).SetValue(entity, _dataBase.GetParameterValue(_RepositoryCommand, member.ColumnName), null);
                    }
                }
            }
            catch (DbException Ex)
            {
                throw ExceptionHelper.FormatException(Ex, entity as EntityBase);
            }
        }

        /// <summary>
        /// For each child relation named in Properties, saves the whole child collection through a
        /// child repository. Each original child that no longer matches any current item is then
        /// deleted, all on the same transaction. For example, originals A, B, C and current items
        /// A, C, D save the current list and delete B.
        /// </summary>
        private void SaveCollections(TEntity entity, Collection<string> Properties, DbTransaction transaction)
        {
            MapperHelper.Entities = _entities;
            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);

            foreach (RefEntity child in entityDecoration.Childs)
            {
                if (Properties.Contains(child.Member))
                {
                    try
                    {
                        // The child type must live in _cfg.Assembly, in the same namespace as
                        // TEntity, under the relation's Name. If Assembly.GetType returns null,
                        // MakeGenericType throws ArgumentNullException.
                        Type childRepositoryType = typeof(Repository<>).MakeGenericType(_cfg.Assembly.GetType
                            (typeof(TEntity).Namespace + "." + child.Name));

                        // Uses the (Database, DbConnection, Assembly) constructor, so the child
                        // repository reloads its metadata from the same assembly.
                        object childRepository = Activator.CreateInstance(childRepositoryType, _dataBase, _connection, _cfg.Assembly);

                        // The exact parameter types select the overload that takes a collection
                        // and a transaction, so the child property must hold a Collection of the
                        // child type. An empty string array means grandchildren are not saved.
                        // Exceptions from the invoked method arrive wrapped in
                        // TargetInvocationException, so the catch clauses here and in the callers
                        // do not match them.
                        childRepository.GetType().GetMethod("SaveIQ", new Type[] { typeof(Collection<>).MakeGenericType(childRepositoryType.GetGenericArguments()), typeof(DbTransaction), typeof(string[]) }).Invoke(childRepository, new object[] { entity.GetType().GetProperty(child.Member).GetValue(entity, null), transaction, new string[0] });

                        // The original child list is read from a property of OriginalData, while
                        // key values elsewhere come from fields.
                        foreach (object originalEntity in
                            (IList)entity.GetType().GetProperty("OriginalData").GetValue(entity, null).GetType().GetProperty(child.Member).GetValue(entity.GetType().GetProperty("OriginalData").GetValue(entity, null), null))
                        {
                            bool Found = false;

                            foreach (object entitys in (IList)entity.GetType().GetProperty(child.Member).GetValue(entity, null))
                            {
                                // EqualOriginal is called on each current item with the original
                                // item, and the first match ends the search.
                                if ((bool)entitys.GetType().GetMethod("EqualOriginal").Invoke(entitys, new object[] { originalEntity }))
                                {
                                    Found = true;

                                    break;
                                }
                            }

                            // Selects the DeleteIQ(entity, transaction) overload, which deletes by
                            // the original item's primary key under the shared transaction.
                            if (!Found)
                                childRepository.GetType().GetMethod("DeleteIQ", new Type[] { childRepositoryType.GetGenericArguments()[0], typeof(DbTransaction) }).Invoke(childRepository, new object[] { originalEntity, transaction });
                        }
                    }
                    catch (DbException Ex)
                    {
                        throw Ex;
                    }
                }
            }
        }

        /// <summary>
        /// For each parent relation named in Properties, saves the referenced parent entity through
        /// the single-entity SaveIQ of a parent repository, on the same transaction and with no
        /// further attachments.
        /// </summary>
        private void SaveForiegnKey(TEntity entity, Collection<string> Properties, DbTransaction transaction)
        {
            MapperHelper.Entities = _entities;
            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);

            foreach (RefEntity parent in entityDecoration.Parents)
            {
                if (Properties.Contains(parent.Member))
                {
                    try
                    {
                        Type parentRepositoryType = typeof(Repository<>).MakeGenericType(_cfg.Assembly.GetType
                            (typeof(TEntity).Namespace + "." + parent.Name));

                        object parentRepository = Activator.CreateInstance(parentRepositoryType, _dataBase, _connection, _cfg.Assembly);

                        // A null parent property value reaches the parent repository's
                        // SaveEntityIQ, which throws ArgumentException. Like any exception from
                        // Invoke, it arrives wrapped in TargetInvocationException.
                        parentRepository.GetType().GetMethod("SaveIQ", new Type[] { parentRepositoryType.GetGenericArguments()[0], typeof(DbTransaction), typeof(string[]) }).Invoke(parentRepository, new object[] { entity.GetType().GetProperty(parent.Member).GetValue(entity, null), transaction, new string[0] });
                    }
                    catch (DbException Ex)
                    {
                        throw Ex;
                    }
                }
            }
        }

        #endregion 

        #region Delete Methods 

        public void DeleteIQ(TEntity entity)
        {
            DeleteIQ(entity, null);
        }

        public void DeleteIQ(TEntity entity, DbTransaction transaction)
        {
            MapperHelper.Entities = _entities;
            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);

            string StrWhere = string.Empty;

            foreach (Member member in entityDecoration.Members)
            {
                if (member.IsPrimaryKey)
                    StrWhere += member.ColumnName + " = @" + member.ColumnName + " And ";
            }

            if (!string.IsNullOrEmpty(StrWhere))
                StrWhere = StrWhere.Remove(StrWhere.LastIndexOf(" And "));

            string RepositoryCommandText = string.Format("DELETE FROM {0} WHERE {1}",
                entityDecoration.TableName,
                StrWhere);

            DbCommand RepositoryCommand = _dataBase.GetSqlStringCommand(RepositoryCommandText);

            foreach (Member member in entityDecoration.Members)
            {
                // Key values come from the OriginalData fields, with null sent as DBNull.Value, so
                // a key changed in memory still targets the stored row.
                if (member.IsPrimaryKey)
                    _dataBase.AddInParameter(RepositoryCommand, member.ColumnName,
                        SculptureHelpers.GetGenericDBType(member.DbType),
                        entity.GetType().GetProperty("OriginalData").GetValue(entity, null).GetType().GetField(member.Name).GetValue(entity.GetType().GetProperty("OriginalData").GetValue(entity, null)) ?? DBNull.Value);
            }

            DbTransaction RepositoryTransaction;

            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            RepositoryCommand.Connection = _connection;
            RepositoryCommand.Transaction = RepositoryTransaction;

            try
            {
                // No AcceptChanges is called after a delete.
                RepositoryCommand.ExecuteNonQuery();

                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (DbException Ex)
            {
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                throw ExceptionHelper.FormatException(Ex, entity as EntityBase);
            }
        }

        public void DeleteIQ(Collection<TEntity> entityCollection)
        {
            DeleteIQ(entityCollection, null);
        }

        /// <summary>
        /// Deletes every item in one transaction, committing only when this call began the
        /// transaction.
        /// </summary>
        public void DeleteIQ(Collection<TEntity> entityCollection, DbTransaction transaction)
        {
            DbTransaction RepositoryTransaction;

            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            try
            {
                foreach (TEntity entities in entityCollection)
                {
                    DeleteIQ(entities, RepositoryTransaction);
                }

                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (InvalidEntityException Ex)
            {
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                throw Ex;
            }
        }

        public void DeleteSP(TEntity entity, string SPName)
        {
            DeleteSP(entity, null, SPName);
        }

        /// <summary>
        /// Calls dbo.&lt;SpName&gt; with one input parameter for each primary key column, carrying
        /// the original key values. Unlike DeleteIQ, a null original value is passed as is rather
        /// than as DBNull.Value.
        /// </summary>
        public void DeleteSP(TEntity entity, DbTransaction transaction, string SpName)
        {
            MapperHelper.Entities = _entities;
            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);

            DbCommand RepositoryCommand =
                _dataBase.GetStoredProcCommand("dbo." + SpName);

            foreach (Member member in entityDecoration.Members)
            {
                if (member.IsPrimaryKey)
                    _dataBase.AddInParameter(RepositoryCommand, member.ColumnName,
                         SculptureHelpers.GetGenericDBType(member.DbType), entity.GetType().GetProperty("OriginalData").GetValue(entity, null).GetType().GetField(member.Name).GetValue(entity.GetType().GetProperty("OriginalData").GetValue(entity, null)));
            }

            DbTransaction RepositoryTransaction;

            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            RepositoryCommand.Connection = _connection;
            RepositoryCommand.Transaction = RepositoryTransaction;

            try
            {
                RepositoryCommand.ExecuteNonQuery();

                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (DbException Ex)
            {
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                throw ExceptionHelper.FormatException(Ex, entity as EntityBase);
            }
        }

        public void DeleteSP(Collection<TEntity> entityCollection, string SPName)
        {
            DeleteSP(entityCollection, null, SPName);
        }

        /// <summary>
        /// Runs the single-entity DeleteSP for each item under one transaction, committing only
        /// when this call began it.
        /// </summary>
        public void DeleteSP(Collection<TEntity> entityCollection, DbTransaction transaction, string SpName)
        {
            DbTransaction RepositoryTransaction;

            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            try
            {
                foreach (TEntity entities in entityCollection)
                {
                    DeleteSP(entities, RepositoryTransaction, SpName);
                }

                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (InvalidEntityException Ex)
            {
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                throw Ex;
            }
        }

        public void DeleteIQ(string ConditionString)
        {
            DeleteIQ(ConditionString, null);
        }

        public void DeleteSP(string ConditionString)
        {
            DeleteSP(ConditionString, null);
        }

        /// <summary>
        /// Sends the table name and the translated condition to dbo.DeleteWithCondition as the
        /// parameters Table and Where.
        /// </summary>
        public void DeleteSP(string ConditionString, DbTransaction transaction)
        {
            MapperHelper.Entities = _entities;
            Entity entity = MapperHelper.GetEntity(typeof(TEntity).Name);

            DbCommand RepositoryCommand =
                _dataBase.GetStoredProcCommand("dbo.DeleteWithCondition");

            _dataBase.AddInParameter(RepositoryCommand, "Table", DbType.String, entity.TableName);
            _dataBase.AddInParameter(RepositoryCommand, "Where", DbType.String,
                MapperHelper.GetWhereClause(entity.Name, ConditionString));

            DbTransaction RepositoryTransaction;

            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            RepositoryCommand.Connection = _connection;
            RepositoryCommand.Transaction = RepositoryTransaction;

            try
            {
                RepositoryCommand.ExecuteNonQuery();

                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (DbException Ex)
            {
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                // No entity is involved, so a new EntityBase is passed to FormatException.
                throw ExceptionHelper.FormatException(Ex, new EntityBase());
            }
        }

        /// <summary>
        /// Always emits a WHERE clause. Unlike FindIQ, an empty condition is not special-cased but
        /// is passed through GetWhereClause.
        /// </summary>
        public void DeleteIQ(string ConditionString, DbTransaction transaction)
        {
            MapperHelper.Entities = _entities;
            Entity entity = MapperHelper.GetEntity(typeof(TEntity).Name);

            string RepositoryCommandText = string.Format("DELETE FROM {0} WHERE {1}",
                entity.TableName,
                MapperHelper.GetWhereClause(entity.Name,
                 ConditionString));

            DbCommand RepositoryCommand = _dataBase.GetSqlStringCommand(RepositoryCommandText);

            DbTransaction RepositoryTransaction;

            if (transaction == null)
                RepositoryTransaction = _connection.BeginTransaction();
            else
                RepositoryTransaction = transaction;

            RepositoryCommand.Connection = _connection;
            RepositoryCommand.Transaction = RepositoryTransaction;

            try
            {
                RepositoryCommand.ExecuteNonQuery();

                if (transaction == null)
                    RepositoryTransaction.Commit();
            }
            catch (DbException Ex)
            {
                if (transaction == null)
                    RepositoryTransaction.Rollback();

                throw ExceptionHelper.FormatException(Ex, new EntityBase());
            }
        }

        #endregion 

        #region Proctect Methods 

        /// <summary>
        /// Creates TEntity with its parameterless constructor, then copies each mapped column into
        /// the property with the member's name. A DBNull column leaves the constructor's default
        /// value in place.
        /// </summary>
        protected TEntity ConstructEntity(IDataReader reader)
        {
            MapperHelper.Entities = _entities;
            Entity entity = MapperHelper.GetEntity(typeof(TEntity).Name);
            TEntity entityConstructed = Activator.CreateInstance<TEntity>();


            foreach (Member Member in entity.Members)
            {
                // The ordinal is looked up by column name for every row, so the result set must
                // contain every mapped column.
                int ColumnIdx = reader.GetOrdinal(MapperHelper.GetColumnName(entity.Name, Member.Name));


                if (!reader.IsDBNull(ColumnIdx))
                {
                    // The reader's value is assigned without conversion. The property type must
                    // accept the column's runtime type; an int column into a long property, for
                    // example, makes SetValue throw ArgumentException.
                    entityConstructed.GetType().GetProperty(Member.Name).SetValue(entityConstructed, reader.GetValue(ColumnIdx), null);
                }
            }

            return entityConstructed;
        }

        /// <summary>
        /// For each requested name, a matching parent relation gets the first row of a FindIQ on
        /// the parent type. A matching child relation gets the whole FindIQ result collection.
        /// Names that match no relation are ignored, and the fetched entities receive no further
        /// attachments.
        /// </summary>
        protected void GetAttachments(TEntity entity, string[] AttachedProperties)
        {
            MapperHelper.Entities = _entities;

            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);


            foreach (string attachedProperty in AttachedProperties)
            {
                foreach (RefEntity parent in entityDecoration.Parents)
                {
                    if (attachedProperty == parent.Member)
                    {
                        Type childRepositoryType = typeof(Repository<>).MakeGenericType(_cfg.Assembly.GetType
                                        (typeof(TEntity).Namespace + "." + parent.Name));

                        object childRepository = Activator.CreateInstance(childRepositoryType, _dataBase, _connection, _cfg.Assembly);

                        string QueryParams = string.Empty;

                        // ThisKeys and OtherKeys are paired by index. For example, ThisKeys
                        // [CustomerId] and OtherKeys [Id], with CustomerId 7, give "Id = " plus
                        // the text GetWhereValue produces for 7. FindIQ then translates that
                        // condition for the parent entity.
                        for (int i = 0; i < parent.ThisKeys.Count; i++)
                        {
                            QueryParams += parent.OtherKeys[i] + " = " +
                                SculptureHelpers.GetWhereValue(typeof(TEntity).GetProperty(parent.ThisKeys[i]).GetValue(entity, null)) + " And ";
                        }

                        if (!string.IsNullOrEmpty(QueryParams))
                            QueryParams = QueryParams.Remove(QueryParams.LastIndexOf(" And "));

                        // Indexing [0] on an empty result makes the Collection indexer throw
                        // ArgumentOutOfRangeException, so a parent row must exist for each key.
                        entity.GetType().GetProperty(parent.Member).SetValue(entity,
                            ((System.Collections.IList)childRepository.GetType().GetMethod("FindIQ").Invoke(childRepository, new object[] { string.Format(QueryParams), new string[0] }))[0], null);
                    }
                }
                foreach (RefEntity child in entityDecoration.Childs)
                {
                    if (attachedProperty == child.Member)
                    {
                        Type childRepositoryType = typeof(Repository<>).MakeGenericType(_cfg.Assembly.GetType
                                        (typeof(TEntity).Namespace + "." + child.Name));

                        object childRepository = Activator.CreateInstance(childRepositoryType, _dataBase, _connection, _cfg.Assembly);

                        string QueryParams = string.Empty;

                        QueryParams = string.Empty;

                        for (int i = 0; i < child.ThisKeys.Count; i++)
                        {
                            QueryParams += child.OtherKeys[i] + " = " +
                                SculptureHelpers.GetWhereValue(typeof(TEntity).GetProperty(child.ThisKeys[i]).GetValue(entity, null)) + " And ";
                        }

                        if (!string.IsNullOrEmpty(QueryParams))
                            QueryParams = QueryParams.Remove(QueryParams.LastIndexOf(" And "));

                        // The whole child collection is assigned, so the property must accept a
                        // Collection of the child type.
                        entity.GetType().GetProperty(child.Member).SetValue(entity,
                           childRepository.GetType().GetMethod("FindIQ").Invoke(childRepository, new object[] { string.Format(QueryParams), new string[0] }), null);
                    }
                }
            }
        }

        /// <summary>
        /// Calls AcceptChanges on each named parent object and on every item of each named child
        /// collection, then on the entity itself last. A null parent value makes GetType throw
        /// NullReferenceException. The save methods call this only after committing a transaction
        /// they began.
        /// </summary>
        protected void AcceptChanges(TEntity entity, string[] AttachedProperties)
        {
            MapperHelper.Entities = _entities;
            Entity entityDecoration = MapperHelper.GetEntity(typeof(TEntity).Name);


            foreach (string attachedProperty in AttachedProperties)
            {
                foreach (RefEntity parent in entityDecoration.Parents)
                {
                    if (attachedProperty == parent.Member)
                    {
                        entity.GetType().GetProperty(parent.Member).GetValue(entity, null).GetType().GetMethod("AcceptChanges").Invoke(entity.GetType().GetProperty(parent.Member).GetValue(entity, null), null);
                    }
                }
                foreach (RefEntity child in entityDecoration.Childs)
                {
                    if (attachedProperty == child.Member)
                    {
                        foreach (object entitys in (IList)entity.GetType().GetProperty(child.Member).GetValue(entity, null))
                            entitys.GetType().GetMethod("AcceptChanges").Invoke(entitys, null);
                    }
                }
            }

            entity.GetType().GetMethod("AcceptChanges").Invoke(entity, null);
        }

        #endregion 

        #endregion
    }
}
