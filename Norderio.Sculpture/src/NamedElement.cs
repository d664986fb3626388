using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
namespace Norderio.Sculpture
{
	#region NamedElement domain class

	/// <summary>
	/// DSL domain class 'NamedElement'.
	/// 
	/// </summary>
	[ValidationState(ValidationState.Enabled)]
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[DomainObjectId("08b0a4d3-8d59-46c7-8659-eb35e20fb54d")]
	[DisplayNameResource("Norderio.Sculpture.NamedElement.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DescriptionResource("Norderio.Sculpture.NamedElement.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public abstract class NamedElement : ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// NamedElement domain class id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x08b0a4d3, 0x8d59, 0x46c7, 0x86, 0x59, 0xeb, 0x35, 0xe2, 0x0f, 0xb5, 0x4d);


		/// <summary>
		/// NamedElement domain class constructor.
		/// </summary>
		/// <param name="partition">Context partition.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once construction of the element is complete.</param>
		protected NamedElement(Partition partition, params PropertyAssignment[] propertyAssignments) :
			base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Custom constructor and custom methods

		/// <summary>
		/// Validates that the name is neither empty nor equal to a reserved keyword.
		/// </summary>
		/// <param name="context">The object that is used to report the results of the validation.</param>
		[ValidationMethod(ValidationCategories.Save | ValidationCategories.Open | ValidationCategories.Menu)]
		public virtual void ValidateNulls(ValidationContext context)
		{
			// Only the empty string is rejected here; a null Name is not equal to string.Empty, so
			// it passes this check.
			if (this.Name == string.Empty)
			{
				context.LogError("The Property 'Name' does not allow Null", "Null Error", this);
			}
			// Membership test on the values of ReversedKeywords, so the match is exact and
			// case-sensitive as string equality is.
			if (ReversedKeywords.Values.Contains(this.Name))
			{
				context.LogError("The Property 'Name' can not be equal Reversed Keywords", "Reversed Keywords", this);
			}
		}

		#endregion

		#region Domain properties

		#region Name domain property

		/// <summary>
		/// NamedElement.Name domain property 'Name'.
		/// 
		/// </summary>
		[DomainObjectId("7234ef33-dff5-4b27-9f31-2863f7a8f73b")]
		[DisplayNameResource("Norderio.Sculpture.NamedElement/Name.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.NamedElement/Name.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[CategoryResource("Norderio.Sculpture.NamedElement/Name.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[ElementName]
		public string Name
		{
			[DebuggerStepThrough]
			get { return this.namePropertyStorage; }
			[DebuggerStepThrough]
			set { NamedElement.NamePropertyHandler.Instance.SetValue(this, value); }
		}

		/// <summary>
		/// Storage for NamedElement.Name domain property 'Name'.
		/// 
		/// </summary>
		private string namePropertyStorage = global::System.String.Empty;

		/// <summary>
		/// NamedElement.Name domain property id.
		/// </summary>
		public static readonly Guid NameDomainPropertyId = new Guid("7234ef33-dff5-4b27-9f31-2863f7a8f73b");

		/// <summary>
		/// Handler for Name property changes.
		/// </summary>
		[CLSCompliant(false)]
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<NamedElement, string>
		{
			protected override void OnValueChanged(NamedElement element, string oldValue, string newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);

				#region CheckEntityName
				// Renames from or to an empty name are skipped, so setting the first name on a new
				// element, or clearing it, neither rewrites foreign keys nor fills TableName or
				// ColumnName.
				if (oldValue != string.Empty && newValue != string.Empty)
				{
					//Updates Rel
					if (element is ManagedEntity)
					{
						foreach (Entity entity in ((ManagedEntity)element).Model.Entities)
						{
							if (entity is ManagedEntity)
							{
								foreach (ManagedMember managedMember in ((ManagedEntity)entity).Members)
								{
									// An entity rename matches foreign keys of the form
									// "Entity:Member" only when they start with the old name and a
									// colon; renaming "Order" to "Sale" turns "Order:Id" into
									// "Sale:Id" but leaves "BigOrder:Id" alone.
									if (managedMember.ForeignKey.IndexOf(oldValue + ":") == 0)
									{
										// Each matching member gets its own transaction, so the
										// updates commit one by one rather than as a single undo
										// unit.
										using (Microsoft.VisualStudio.Modeling.Transaction trans = element.Store.TransactionManager.BeginTransaction())
										{
											// Replace swaps every occurrence of "old:", not just
											// the prefix that was tested.
											managedMember.ForeignKey = managedMember.ForeignKey.Replace(oldValue + ":", newValue + ":");
											trans.Commit();
										}
									}
								}
							}
						}
						// The table name is filled only while it is still empty; a table name set
						// earlier is kept across renames.
						if (((ManagedEntity)element).TableName == string.Empty)
						{
							using (Microsoft.VisualStudio.Modeling.Transaction trans = element.Store.TransactionManager.BeginTransaction())
							{
								((ManagedEntity)element).TableName = newValue;
								trans.Commit();
							}
						}
					}
					if (element is ManagedMember)
					{
						foreach (Entity entity in ((ManagedMember)element).ManagedEntity.Model.Entities)
						{
							if (entity is ManagedEntity)
							{
								foreach (ManagedMember managedMember in ((ManagedEntity)entity).Members)
								{
									// The member-name match requires the key to be exactly
									// "Entity:old" for the entity that owns the renamed member, so
									// keys naming a same-named member of another entity are left
									// alone.
									if (managedMember.ForeignKey == ((ManagedMember)element).ManagedEntity.Name + ":" + oldValue)
									{
										using (Microsoft.VisualStudio.Modeling.Transaction trans = element.Store.TransactionManager.BeginTransaction())
										{
											// The key is rebuilt from the owning entity's name and
											// the new member name.
											managedMember.ForeignKey = ((ManagedMember)element).ManagedEntity.Name + ":" + newValue;
											trans.Commit();
										}
									}

								}
							}
						}
						// As for the table name, the column name is filled only while it is empty.
						if (((ManagedMember)element).ColumnName == string.Empty)
						{
							using (Microsoft.VisualStudio.Modeling.Transaction trans = element.Store.TransactionManager.BeginTransaction())
							{
								((ManagedMember)element).ColumnName = newValue;
								trans.Commit();
							}
						}
					}
				}
				#endregion
			}

			private NamePropertyHandler()
			{
			}

			public sealed override Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get { return NamedElement.NameDomainPropertyId; }
			}
			public sealed override string GetValue(NamedElement element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.namePropertyStorage;
			}

			public sealed override void SetValue(NamedElement element, string newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				string oldValue = GetValue(element);
				// Assigning the same value returns early, so the ValueChanging and ValueChanged
				// notifications, and through them OnValueChanged, do not run.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					// Storage is written between the changing and changed notifications, so
					// handlers of ValueChanging still see the old value.
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
		}
		#endregion

		#endregion
	}

	#endregion
}
