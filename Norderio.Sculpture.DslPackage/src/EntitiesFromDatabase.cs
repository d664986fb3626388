/*
 * Imports database objects that the user picks in a selector dialog into the repository model as
 * entities, then links related entities and gives each entity a set of standard data access
 * methods. The public Generate stores the DTE, project, templating service and store on the base
 * class and saves the active document. It then calls the protected Generate, which runs three
 * phases in order: import inside one transaction, parent linking while the model's
 * SuspendRelationBuilder flag is set, and SetStandardMethods. The _spParams table carries stored
 * procedure parameter text from the import phase to SetStandardMethods. Finally the base class
 * generation runs on the updated model.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;

#endregion

namespace Norderio.Sculpture.DslPackage
{
	/// <summary>
	/// Implementation of the <see cref="Generator"/> base class.
	/// </summary>
	internal class EntitiesFromDatabase : Generator
	{
		/// <summary>
		/// Method types that SetStandardMethods creates or resets on every entity, in this order; a
		/// method is matched to an entry by its Type, not its Name.
		/// </summary>
		readonly string[] _customMethodsType = new string[] { "GetAll", "GetById", "Find", "Save", "Delete" };

		/// <summary>
		/// Maps a stored procedure entity's name to the parameter string built by
		/// GetParametersData. Entries are added only when such an entity is first created, and
		/// nothing here clears the table.
		/// </summary>
		readonly Hashtable _spParams = new Hashtable();


		/// <summary>
		/// The entry point for the generation logic.
		/// Saves the active document and continues with the Sculpture output window pane.
		/// </summary>
		/// <param name="dte"></param>
		/// <param name="project"></param>
		/// <param name="templatingService"></param>
		/// <param name="store"></param>
		public override void Generate(EnvDTE.DTE dte, EnvDTE.Project project,
			Microsoft.VisualStudio.TextTemplating.VSHost.ITextTemplating templatingService, Store store)
		{
			// These must be set before the protected Generate runs, because it and the base class
			// read Store and the other properties.
			this.DTE = dte;
			this.Project = project;
			this.TemplatingService = templatingService;
			this.Store = store;

			// Saves the active document under its own path before the model is changed and
			// generation begins.
			dte.ActiveDocument.Save(dte.ActiveDocument.FullName);

			this.Generate(this.ActivateOutputWindowPane(dte));
		}


		/// <summary>
		/// This method is called by the <see cref="Generate"/> method iteself.
		/// It writes its progress to the output window pane Sculpture.
		/// </summary>
		/// <param name="SculpturePane">The output window pane Sculpture</param>
		protected override void Generate(EnvDTE.OutputWindowPane SculpturePane)
		{
			// The dialog's connection string comes from the first RepositoryModel in the store, so
			// the store must hold at least one model.
			var form = new Design.DbObjectsSelectorForm
			           	{
			           		ConnectionString =
			           			((RepositoryModel) Store.ElementDirectory.FindElements<RepositoryModel>()[0]).ConnectionString
			           	};

			// Cancelling leaves before anything is written to the pane or any transaction is
			// opened.
			if (form.ShowDialog() == DialogResult.Cancel) return;

			// Counts only entities created in this run; reused entities, members and methods are
			// not counted.
			int itemGenerated = 0;

			SculpturePane.OutputString("------ Generation of Model Entities Started ------" + Environment.NewLine);

			var model = (RepositoryModel) Store.ElementDirectory.FindElements<RepositoryModel>()[0];

			// All imported entities and members are committed together, so an exception anywhere
			// in the import leaves the model as it was.
			using (Transaction transaction = Store.TransactionManager.BeginTransaction())
			{
				// The children of the root node are category nodes matched by their text. Each
				// checked child of a category carries a schema object in Tag, and that node's
				// checked children carry its columns or parameters.
				foreach (TreeNode data in form.Tables.Nodes[0].Nodes)
				{
					if (data.Text == "Tables")
						foreach (TreeNode node in data.Nodes)
							if (node.Checked)
							{
								// Entities are matched by the name with spaces removed, so a table
								// "Order Details" reuses an existing entity "OrderDetails" instead
								// of adding a second one.
								ManagedEntity entity = GetEntity(model,
									GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Table)
																					node.Tag).Name));

								// The entity's own settings are written only when it is created;
								// an existing entity keeps them, while its checked columns below
								// are still updated.
								if (entity == null)
								{
									entity = Store.ElementFactory.CreateElement(ManagedEntity.DomainClassId) as ManagedEntity;
									entity.Name = GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Table)
																								 node.Tag).Name);
									entity.TableName = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Table)
																				node.Tag).Name;
									entity.IsReadOnly = false;
									entity.DefaultQueryType = QueryType.Text;
									entity.EntityType = ManagedEntityType.Table;
									model.Entities.Add(entity);
									itemGenerated++;
									SculpturePane.OutputString("Table: " + entity.Name + Environment.NewLine);
								}

								// A missing member is created under the space-free column name
								// while ColumnName keeps the original name. The type, size, key
								// and nullability values below are rewritten on every run for each
								// checked column.
								foreach (TreeNode child in node.Nodes)
									if (child.Checked)
									{
										ManagedMember member = GetMember(entity,
											GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
												child.Tag).Name));

										if (member == null)
										{
											member = Store.ElementFactory.CreateElement(ManagedMember.DomainClassId) as ManagedMember;
											member.Name = GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																										 child.Tag).Name);

											member.ColumnName = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																						 child.Tag).Name;

											entity.Members.Add(member);
											SculpturePane.OutputString("    Column: " + member.Name + Environment.NewLine);
										}

										member.Type = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																	 child.Tag).DbDataType.Type;
										member.Precision = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																				child.Tag).DbDataType.Precision;
										member.DbType = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																		 child.Tag).DbDataType.ProviderType;
										member.Scale = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																		child.Tag).DbDataType.Scale;
										member.Size = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																	 child.Tag).DbDataType.Size;
										member.IsIdentity = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																				 child.Tag).IsIdentity;
										member.IsUnique = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																			 child.Tag).IsUnique;
										member.IsNullable = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																				 child.Tag).IsNullable;

										// A column is read-only when it is an identity column or
										// the schema marks it read-only; otherwise it is writable.
										if (!((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
													child.Tag).IsIdentity &&
											!((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
											  child.Tag).IsReadOnly)
											member.IsReadOnly = false;
										else
											member.IsReadOnly = true;
										member.PrimaryKey = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																				 child.Tag).IsPrimaryKey;

										// The text returned for a foreign key column is read in
										// the linking phase, where the part before the first ':'
										// is taken as the parent entity's name.
										if (((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
											 child.Tag).IsForeignKey)
											member.ForeignKey = Microsoft.Practices.RepositoryFactory.SchemaDiscovery.Extensions.
												ForeignKeysInfo.GetParentInfo(form.ConnectionString, entity.TableName, member.ColumnName);
									}
							}

					// Views are imported like tables, except that the entity and all its members
					// are read-only and identity, uniqueness and foreign key data are not read.
					if (data.Text == "Views")
						foreach (TreeNode node in data.Nodes)
							if (node.Checked)
							{
								ManagedEntity entity = GetEntity(model,
									GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Table)
																					(Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.View) node.Tag).
												Name));

								if (entity == null)
								{
									entity = Store.ElementFactory.CreateElement(ManagedEntity.DomainClassId) as ManagedEntity;
									entity.Name = GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Table)
																(Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.View)
																								 node.Tag).Name);
									entity.TableName = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Table)
																				(Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.View)
																				node.Tag).Name;
									entity.IsReadOnly = true;
									entity.DefaultQueryType = QueryType.Text;
									entity.EntityType = ManagedEntityType.View;
									model.Entities.Add(entity);
									itemGenerated++;
									SculpturePane.OutputString("View: " + entity.Name + Environment.NewLine);
								}

								foreach (TreeNode child in node.Nodes)
									if (child.Checked)
									{
										ManagedMember member = GetMember(entity,
											GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
												child.Tag).Name));

										if (member == null)
										{
											member = Store.ElementFactory.CreateElement(ManagedMember.DomainClassId) as ManagedMember;
											member.Name = GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																										 child.Tag).Name);
											member.ColumnName = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																						 child.Tag).Name;

											entity.Members.Add(member);
											SculpturePane.OutputString("    Column: " + member.Name + Environment.NewLine);
										}

										member.Type = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																	 child.Tag).DbDataType.Type;
										member.DbType = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																		 child.Tag).DbDataType.ProviderType;
										member.Precision = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																				child.Tag).DbDataType.Precision;
										member.Scale = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																		child.Tag).DbDataType.Scale;
										member.Size = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																	 child.Tag).DbDataType.Size;
										member.IsNullable = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																				 child.Tag).IsNullable;
										member.IsReadOnly = true;
										member.PrimaryKey = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Column)
																				 child.Tag).IsPrimaryKey;
									}
							}

					// Each checked stored procedure becomes a read-only DataAccessMethod entity
					// whose members are built from its checked parameters.
					if (data.Text == "Stored Procedures")
						foreach (TreeNode node in data.Nodes)
							if (node.Checked)
							{
								ManagedEntity entity = GetEntity(model,
									GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.StoredProcedure)
																					node.Tag).Name));

								if (entity == null)
								{
									entity = Store.ElementFactory.CreateElement(ManagedEntity.DomainClassId) as ManagedEntity;
									entity.Name = GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.StoredProcedure)
																								 node.Tag).Name);
									entity.TableName = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.StoredProcedure)
																				node.Tag).Name;
									// The parameter string is stored under the entity name for
									// SetStandardMethods, which uses it as the GetAll method's
									// SPParameters.
									_spParams.Add(entity.Name,
												  GetParametersData((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.
														StoredProcedure)
																	node.Tag));

									entity.IsReadOnly = true;
									entity.DefaultQueryType = QueryType.StoredProcedure;
									entity.EntityType = ManagedEntityType.DataAccessMethod;
									model.Entities.Add(entity);
									itemGenerated++;
									SculpturePane.OutputString("Stored Procedure: " + entity.Name + Environment.NewLine);
								}

								foreach (TreeNode child in node.Nodes)
									if (child.Checked)
									{
										ManagedMember member = GetMember(entity,
											GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Parameter)
												child.Tag).Name));

										if (member == null)
										{
											member = Store.ElementFactory.CreateElement(ManagedMember.DomainClassId) as ManagedMember;
											member.Name = GetSuitableName(((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Parameter)
																										 child.Tag).Name);

											member.ColumnName = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Parameter)
																						 child.Tag).Name;

											entity.Members.Add(member);
											SculpturePane.OutputString("    Column: " + member.Name + Environment.NewLine);
										}

										member.Type = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Parameter)
																	 child.Tag).DbDataType.Type;
										member.Precision = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Parameter)
																				child.Tag).DbDataType.Precision;
										member.Scale = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Parameter)
																		child.Tag).DbDataType.Scale;

										member.DbType = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Parameter)
																		 child.Tag).DbDataType.ProviderType;
										member.Size = ((Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Parameter)
																	 child.Tag).DbDataType.Size;
										// Parameter members are always marked non-nullable,
										// read-only and not part of a key, whatever the schema
										// reports.
										member.IsNullable = false;
										member.IsReadOnly = true;
										member.PrimaryKey = false;
									}
							}
				}

				transaction.Commit();
			}

			SculpturePane.OutputString("------ Refactor Model relations ------" + Environment.NewLine);

			using (Transaction transaction = Store.TransactionManager.BeginTransaction())
			{
				// The flag is committed in its own transaction so that every Parents change in the
				// loop below is made while it is set; it is cleared again after the loop.
				model.SuspendRelationBuilder = true;
				transaction.Commit();
			}

			// Walks every ManagedEntity in the store, not only the ones imported in this run, so
			// links to parents imported earlier are also made.
			foreach (ManagedEntity entity in Store.ElementDirectory.FindElements<ManagedEntity>())
			{
				// Holds parent names already handled for this entity, so several foreign key
				// members that point to the same parent lead to one link check.
				var entityCheck = new Collection<string>();
				foreach (ManagedMember member in entity.Members)
				{
					if (member.ForeignKey != string.Empty)
					{
						string entityParent = member.ForeignKey;
						entityParent = entityParent.Substring(0, entityParent.IndexOf(':'));

						if (entityCheck.Contains(entityParent)) continue;
						entityCheck.Add(entityParent);

						bool parentFound = false;
						foreach (ManagedEntity entityparent in Store.ElementDirectory.FindElements<ManagedEntity>())
							if (entityparent.Name == entityParent)
							{
								// The transaction is committed only when a new parent is added;
								// when the link already exists it is disposed without a commit and
								// the model stays unchanged.
								using (Transaction transaction = Store.TransactionManager.BeginTransaction())
								{
									if (!entity.Parents.Contains(entityparent))
									{
										entity.Parents.Add(entityparent);
										transaction.Commit();
									}
								}

								parentFound = true;
								break;
							}

						// When no entity in the store has the parent's name, the member's
						// ForeignKey is cleared so that it no longer names an entity that does not
						// exist.
						if (!parentFound)
						{
							using (Transaction transaction = Store.TransactionManager.BeginTransaction())
							{
								member.ForeignKey = string.Empty;
								transaction.Commit();
							}
						}
					}
				}
			}

			using (Transaction transaction = Store.TransactionManager.BeginTransaction())
			{
				model.SuspendRelationBuilder = false;
				transaction.Commit();
			}


			SculpturePane.OutputString("------ Generate Standard Methods ------" + Environment.NewLine);

			// Runs after parent linking, because SetStandardMethods adds one GetBy method for each
			// parent in entity.Parents.
			SetStandardMethods();
			SculpturePane.OutputString(string.Format("========== Generation Complete: {0} object(s) generated  ==========", itemGenerated));

			base.Generate(SculpturePane);
		}


		/// <summary>
		/// In one transaction, gives every entity the five standard methods and a GetBy method for
		/// each parent. An existing standard method is found through IsExist and its settings are
		/// rewritten, while a missing one is created and then added.
		/// </summary>
		void SetStandardMethods()
		{
			using (Transaction transaction = Store.TransactionManager.BeginTransaction())
			{
				foreach (ManagedEntity entity in Store.ElementDirectory.FindElements<ManagedEntity>())
				{
					foreach (string methodType in this._customMethodsType)
					{
						bool toAdd = false;
						StandardMethod method = IsExist(entity, methodType);

						// toAdd records that the method is new, so that only new methods are added
						// to StandardMethods and an existing method is not added twice.
						if (method == null)
						{
							method =
								entity.Store.ElementFactory.CreateElement(StandardMethod.DomainClassId) as StandardMethod;
							toAdd = true;
						}

						// For a stored procedure entity only GetAll is generated, and it calls the
						// procedure itself. The other four methods are kept but turned off, with
						// SPName set to the method type.
						if (entity.EntityType == ManagedEntityType.DataAccessMethod)
						{
							if (methodType == "GetAll")
							{
								method.Generate = true;
								method.SPName = entity.Name;
								// Stored procedure entities that were not created in this run have
								// no entry in _spParams, so their stored parameters are kept.
								if (_spParams.ContainsKey(entity.Name))
									method.SPParameters = (string) _spParams[entity.Name];
							}
							else
							{
								method.Generate = false;
								method.SPName = methodType;
							}

							method.Type = methodType;
							method.Name = methodType;
							method.QueryType = QueryType.StoredProcedure;
							method.Comments = string.Empty;
						}
						else
						{
							// For table and view entities all five methods are generated with the
							// model's default query type. For an entity "Customer", Save gets
							// "InsertCustomer,UpdateCustomer", Find gets "Find", and GetAll gets
							// "Customer_GetAll".
							method.Generate = true;
							method.Type = methodType;
							method.Name = methodType;
							method.QueryType = entity.Model.DefaultQueryType;
							method.Comments = string.Empty;

							if (methodType == "Save")
								method.SPName = string.Format("Insert{0},Update{0}", entity.Name);
							else if (methodType == "Find")
								method.SPName = methodType;
							else
								method.SPName = entity.Name + "_" + methodType;
						}

						if (toAdd)
							entity.StandardMethods.Add(method);
					}

					// For a parent "Order" on entity "Customer", this adds "GetByOrder" with
					// SPName "Customer_GetByOrder". Unlike the five standard methods, an existing
					// GetBy method is left unchanged.
					foreach (ManagedEntity parent in entity.Parents)
					{
						string methodType = String.Format("GetBy{0}", parent.Name);
						if (IsExist(entity, methodType) != null) continue;

						StandardMethod method =
							entity.Store.ElementFactory.CreateElement(StandardMethod.DomainClassId) as StandardMethod;
						method.Generate = true;
						method.Type = methodType;
						method.Name = methodType;
						method.QueryType = entity.Model.DefaultQueryType;
						method.Comments = string.Empty;
						method.SPName = entity.Name + "_" + methodType;
						entity.StandardMethods.Add(method);
					}
				}

				transaction.Commit();
			}
		}


		/// <summary>
		/// Returns the first standard method of the entity whose Type equals name, or null when
		/// none matches.
		/// </summary>
		StandardMethod IsExist(ManagedEntity entity, string name)
		{
			foreach (StandardMethod method in entity.StandardMethods)
				if (method.Type == name)
					return method;
			return null;
		}


		/// <summary>
		/// Only ManagedEntity instances are matched, and name comparison is exact and
		/// case-sensitive; callers pass names already stripped by GetSuitableName.
		/// </summary>
		ManagedEntity GetEntity(RepositoryModel model, string tablename)
		{
			foreach (Entity entity in model.Entities)
				if (entity is ManagedEntity && entity.Name == tablename)
					return entity as ManagedEntity;
			return null;
		}


		/// <summary>
		/// Matches by member Name, which holds the space-free form, not by ColumnName.
		/// </summary>
		ManagedMember GetMember(ManagedEntity entity, string columnname)
		{
			foreach (Member member in entity.Members)
				if (member.Name == columnname)
					return member as ManagedMember;
			return null;
		}


		/// <summary>
		/// Only removes space characters; other characters, casing and underscores are kept, so
		/// "Unit Price" becomes "UnitPrice".
		/// </summary>
		string GetSuitableName(string name)
		{
			return name.Replace(" ", "");
		}


		/// <summary>
		/// Builds "name,providerType,typeFullName" for each Input or InputOutput parameter and
		/// joins the entries with ';'. Output and return value parameters are skipped.
		/// </summary>
		string GetParametersData(Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.StoredProcedure storedProcedure)
		{
			string parameters = string.Empty;
			foreach (Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.Parameter parameter
				in storedProcedure.Parameters)
				if (parameter.Direction == ParameterDirection.Input ||
					parameter.Direction == ParameterDirection.InputOutput)
					parameters +=
						parameter.Name + "," + parameter.DbDataType.ProviderType +
						"," + parameter.DbDataType.Type.FullName + ";";

			// Drops the trailing ';', so two parameters give "A,pa,ta;B,pb,tb". A procedure with
			// no input parameters gives an empty string.
			if (!string.IsNullOrEmpty(parameters))
				parameters = parameters.Substring(0, parameters.Length - 1);
			return parameters;
		}
	}
}
