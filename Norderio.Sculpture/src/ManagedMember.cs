#pragma warning disable 1591

namespace Norderio.Sculpture
{
	#region ManagedMember domain class

	/// <summary>
	/// DomainClass ManagedMember.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("9530138a-5fd2-43ac-a6a4-3312d160eb7c")]
	public class ManagedMember : global::Norderio.Sculpture.Member
	{
		#region Constructor

		/// <summary>
		/// ManagedMember domain class constructor.
		/// </summary>
		/// <param name="store">Store where new element is created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once new element is created.</param>
		public ManagedMember(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// ManagedMember domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where new element is created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once new element is created.</param>
		public ManagedMember(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Domain Properties

		/// <summary>
		/// DomainClass ManagedMember.DomainClassId.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x9530138a, 0x5fd2, 0x43ac, 0xa6, 0xa4, 0x33, 0x12, 0xd1, 0x60, 0xeb, 0x7c);
    	/// <summary>
    	/// DomainClass ManagedMember.ColumnNameDomainPropertyId
    	/// </summary>
    	public static readonly global::System.Guid ColumnNameDomainPropertyId = new global::System.Guid(0xc02e6804, 0x459a, 0x4d50, 0x85, 0x99, 0xab, 0xe6, 0x7d, 0x4d, 0x03, 0xae);

		/// <summary>
		/// DomainClass ManagedMember.PrimaryKeyDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid PrimaryKeyDomainPropertyId = new global::System.Guid(0x807b728, 0x93c9, 0x4578, 0x81, 0x71, 0xe3, 0xae, 0x4b, 0xb9, 0xb1, 0x38);

		/// <summary>
		/// DomainClass ManagedMember.ForeignKeyDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid ForeignKeyDomainPropertyId = new global::System.Guid(0xec2be5af, 0xdca1, 0x4fe7, 0xb4, 0x4f, 0x41, 0xf8, 0x82, 0x1e, 0x93, 0x01);

		/// <summary>
		/// DomainClass ManagedMember.IsUniqueDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid IsUniqueDomainPropertyId = new global::System.Guid(0xc48dca87, 0x33ff, 0x4355, 0x91, 0xb1, 0xec, 0xdb, 0xe8, 0x4f, 0xd3, 0xc9);

		/// <summary>
		/// DomainClass ManagedMember.IsIdentityDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid IsIdentityDomainPropertyId = new global::System.Guid(0xd8cb5b84, 0x1304, 0x4128, 0x84, 0xfb, 0x64, 0x22, 0x28, 0x3b, 0x08, 0x23);

		/// <summary>
		/// DomainClass ManagedMember.PrecisionDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid PrecisionDomainPropertyId = new global::System.Guid(0xfbe66f8f, 0x1574, 0x4637, 0x87, 0x7c, 0xa3, 0xef, 0x52, 0x4a, 0x0d, 0x81);

		/// <summary>
		/// DomainClass ManagedMember.ScaleDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid ScaleDomainPropertyId = new global::System.Guid(0x79934295, 0xd4b5, 0x415e, 0xb3, 0x58, 0x15, 0x01, 0xa8, 0x65, 0x8a, 0x0b);

		/// <summary>
		/// DomainClass ManagedMember.SizeDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid SizeDomainPropertyId = new global::System.Guid(0x6d14b2ba, 0x6b79, 0x4ddf, 0xa0, 0x28, 0x02, 0x1d, 0x30, 0x91, 0xcd, 0x6f);

		/// <summary>
		/// DomainClass ManagedMember.DbTypeDomainPropertyId.
		/// </summary>
		public static readonly global::System.Guid DbTypeDomainPropertyId = new global::System.Guid(0xe52c501c, 0x20ff, 0x4182, 0x96, 0xd5, 0xb6, 0x8f, 0x04, 0x2e, 0xea, 0x2d);


		#region ColumnName domain property code

		/// <summary>
		/// ColumnName domain property source handler.
		/// </summary>
		internal sealed class ColumnNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ManagedMember, string>
		{
			/// <summary>
			/// Private, so Instance stays the only handler object. Every ColumnName write made by
			/// the property setter goes through that single instance.
			/// </summary>
			private ColumnNamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// ColumnName domain property source handler instance.
			/// </summary>
			public static readonly ColumnNamePropertyHandler Instance = new ColumnNamePropertyHandler();

			/// <summary>
			/// Returns ColumnName domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must match the DomainObjectId "c02e6804-459a-4d50-8599-abe67d4d03ae" on
					// ColumnName. If the two differ, the handler and the property refer to
					// different ids.
					return ColumnNameDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns ColumnName domain property value for the specified domain element.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <returns>ColumnName domain property value.</returns>
			public sealed override string GetValue(ManagedMember element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.columnNamePropertyStorage;
			}

			/// <summary>
			/// Sets new ColumnName domain property value on the specified domain element and raises a cancellable changing event.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <param name="newValue">New ColumnName domain property value.</param>
			/// <exception cref="global::Microsoft.VisualStudio.Modeling.ChangingException">If any of the client property changing event handlers rejects the change.</exception>
			public sealed override void SetValue(ManagedMember element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// The old value is read through GetValue, so the comparison and both events see
				// the same value the getter returns.
				string oldValue = GetValue(element);
				// Strings compare by content, so assigning an equal string raises no events and
				// records no change. Null versus string.Empty counts as a change.
				if (newValue != oldValue)
				{
					// Changing handlers run before the field is written. If one rejects the change
					// with ChangingException, the field keeps its old value and ValueChanged is
					// never raised.
					this.ValueChanging(element, oldValue, newValue);
					element.columnNamePropertyStorage = newValue;
					// Raised only after the write, so changed listeners that read ColumnName
					// already see newValue. Swapping this with the line above would show them the
					// old value.
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region PrimaryKey domain property code

		/// <summary>
		/// PrimaryKey domain property source handler.
		/// </summary>
		internal sealed class PrimaryKeyPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ManagedMember, bool>
		{
			/// <summary>
			/// Private, so Instance is the only PrimaryKey handler. The PrimaryKey setter routes
			/// every write through it.
			/// </summary>
			private PrimaryKeyPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// PrimaryKey domain property source handler instance.
			/// </summary>
			public static readonly PrimaryKeyPropertyHandler Instance = new PrimaryKeyPropertyHandler();

			/// <summary>
			/// Returns PrimaryKey domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// Must match the DomainObjectId on PrimaryKey. The hex literal 0x807b728 is
					// the same number as the leading "0807b728" in that attribute's string,
					// because the leading zero is dropped in the literal. Keep both in step if
					// either changes.
					return PrimaryKeyDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns PrimaryKey domain property value for the specified domain element.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <returns>PrimaryKey domain property value.</returns>
			public sealed override bool GetValue(ManagedMember element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.primaryKeyPropertyStorage;
			}

			/// <summary>
			/// Sets new PrimaryKey domain property value on the specified domain element and raises a cancellable changing event.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <param name="newValue">New PrimaryKey domain property value.</param>
			/// <exception cref="global::Microsoft.VisualStudio.Modeling.ChangingException">If any of the client property changing event handlers rejects the change.</exception>
			public sealed override void SetValue(ManagedMember element, bool newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				bool oldValue = GetValue(element);
				// Assigning the value already held raises no events. For example, setting false on
				// a member that is already false does nothing.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.primaryKeyPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region ForeignKey domain property code

		/// <summary>
		/// ForeignKey domain property source handler.
		/// </summary>
		internal sealed class ForeignKeyPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ManagedMember, string>
		{
			/// <summary>
			/// Private, so Instance is the only ForeignKey handler.
			/// </summary>
			private ForeignKeyPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// ForeignKey domain property source handler instance.
			/// </summary>
			public static readonly ForeignKeyPropertyHandler Instance = new ForeignKeyPropertyHandler();

			/// <summary>
			/// Returns ForeignKey domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return ForeignKeyDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns ForeignKey domain property value for the specified domain element.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <returns>ForeignKey domain property value.</returns>
			public sealed override string GetValue(ManagedMember element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.foreignKeyPropertyStorage;
			}

			/// <summary>
			/// Sets new ForeignKey domain property value on the specified domain element and raises a cancellable changing event.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <param name="newValue">New ForeignKey domain property value.</param>
			/// <exception cref="global::Microsoft.VisualStudio.Modeling.ChangingException">If any of the client property changing event handlers rejects the change.</exception>
			public sealed override void SetValue(ManagedMember element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = GetValue(element);
				// As for ColumnName, strings compare by content. Null versus string.Empty counts
				// as a change.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.foreignKeyPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region IsUnique domain property code

		/// <summary>
		/// IsUnique domain property source handler.
		/// </summary>
		internal sealed class IsUniquePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ManagedMember, bool>
		{
			/// <summary>
			/// Private, so Instance is the only IsUnique handler.
			/// </summary>
			private IsUniquePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// IsUnique domain property source handler instance.
			/// </summary>
			public static readonly IsUniquePropertyHandler Instance = new IsUniquePropertyHandler();

			/// <summary>
			/// Returns IsUnique domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return IsUniqueDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns IsUnique domain property value for the specified domain element.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <returns>IsUnique domain property value.</returns>
			public sealed override bool GetValue(ManagedMember element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.isUniquePropertyStorage;
			}

			/// <summary>
			/// Sets new IsUnique domain property value on the specified domain element and raises a cancellable changing event.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <param name="newValue">New IsUnique domain property value.</param>
			/// <exception cref="global::Microsoft.VisualStudio.Modeling.ChangingException">If any of the client property changing event handlers rejects the change.</exception>
			public sealed override void SetValue(ManagedMember element, bool newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				bool oldValue = GetValue(element);
				// Only a real change from false to true, or true to false, reaches the events.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.isUniquePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region IsIdentity domain property code

		/// <summary>
		/// IsIdentity domain property source handler.
		/// </summary>
		internal sealed class IsIdentityPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ManagedMember, bool>
		{
			/// <summary>
			/// Private, so Instance is the only IsIdentity handler.
			/// </summary>
			private IsIdentityPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// IsIdentity domain property source handler instance.
			/// </summary>
			public static readonly IsIdentityPropertyHandler Instance = new IsIdentityPropertyHandler();

			/// <summary>
			/// Returns IsIdentity domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return IsIdentityDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns IsIdentity domain property value for the specified domain element.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <returns>IsIdentity domain property value.</returns>
			public sealed override bool GetValue(ManagedMember element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.isIdentityPropertyStorage;
			}

			/// <summary>
			/// Sets new IsIdentity domain property value on the specified domain element and raises a cancellable changing event.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <param name="newValue">New IsIdentity domain property value.</param>
			/// <exception cref="global::Microsoft.VisualStudio.Modeling.ChangingException">If any of the client property changing event handlers rejects the change.</exception>
			public sealed override void SetValue(ManagedMember element, bool newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				bool oldValue = GetValue(element);
				// No rule here ties IsIdentity to PrimaryKey or DbType. Any combination of these
				// values is stored.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.isIdentityPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region Precision domain property code

		/// <summary>
		/// Precision domain property source handler.
		/// </summary>
		internal sealed class PrecisionPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ManagedMember, short>
		{
			/// <summary>
			/// Private, so Instance is the only Precision handler.
			/// </summary>
			private PrecisionPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Precision domain property source handler instance.
			/// </summary>
			public static readonly PrecisionPropertyHandler Instance = new PrecisionPropertyHandler();

			/// <summary>
			/// Returns Precision domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return PrecisionDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns Precision domain property value for the specified domain element.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <returns>Precision domain property value.</returns>
			public sealed override short GetValue(ManagedMember element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.precisionPropertyStorage;
			}

			/// <summary>
			/// Sets new Precision domain property value on the specified domain element and raises a cancellable changing event.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <param name="newValue">New Precision domain property value.</param>
			/// <exception cref="global::Microsoft.VisualStudio.Modeling.ChangingException">If any of the client property changing event handlers rejects the change.</exception>
			public sealed override void SetValue(ManagedMember element, short newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				short oldValue = GetValue(element);
				// There is no range check. Any short, including 0 and negative values, is stored.
				// Values outside the short range cannot be passed in at all.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.precisionPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region Scale domain property code

		/// <summary>
		/// Scale domain property source handler.
		/// </summary>
		internal sealed class ScalePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ManagedMember, short>
		{
			/// <summary>
			/// Private, so Instance is the only Scale handler.
			/// </summary>
			private ScalePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Scale domain property source handler instance.
			/// </summary>
			public static readonly ScalePropertyHandler Instance = new ScalePropertyHandler();

			/// <summary>
			/// Returns Scale domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return ScaleDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns Scale domain property value for the specified domain element.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <returns>Scale domain property value.</returns>
			public sealed override short GetValue(ManagedMember element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.scalePropertyStorage;
			}

			/// <summary>
			/// Sets new Scale domain property value on the specified domain element and raises a cancellable changing event.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <param name="newValue">New Scale domain property value.</param>
			/// <exception cref="global::Microsoft.VisualStudio.Modeling.ChangingException">If any of the client property changing event handlers rejects the change.</exception>
			public sealed override void SetValue(ManagedMember element, short newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				short oldValue = GetValue(element);
				// Scale is never compared with Precision here. A scale larger than the precision,
				// for example 5 with precision 3, is stored as given.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.scalePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region Size domain property code

		/// <summary>
		/// Size domain property source handler.
		/// </summary>
		internal sealed class SizePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ManagedMember, int>
		{
			/// <summary>
			/// Private, so Instance is the only Size handler.
			/// </summary>
			private SizePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Size domain property source handler instance.
			/// </summary>
			public static readonly SizePropertyHandler Instance = new SizePropertyHandler();

			/// <summary>
			/// Returns Size domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return SizeDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns Size domain property value for the specified domain element.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <returns>Size domain property value.</returns>
			public sealed override int GetValue(ManagedMember element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.sizePropertyStorage;
			}

			/// <summary>
			/// Sets new Size domain property value on the specified domain element and raises a cancellable changing event.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <param name="newValue">New Size domain property value.</param>
			/// <exception cref="global::Microsoft.VisualStudio.Modeling.ChangingException">If any of the client property changing event handlers rejects the change.</exception>
			public sealed override void SetValue(ManagedMember element, int newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				int oldValue = GetValue(element);
				// Any int is stored, including 0 and negative values. 0 is also the field default.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.sizePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion
		#region DbType domain property code

		/// <summary>
		/// DbType domain property source handler.
		/// </summary>
		internal sealed class DbTypePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<ManagedMember, global::Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.DatabaseType>
		{
			/// <summary>
			/// Private, so Instance is the only DbType handler.
			/// </summary>
			private DbTypePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// DbType domain property source handler instance.
			/// </summary>
			public static readonly DbTypePropertyHandler Instance = new DbTypePropertyHandler();

			/// <summary>
			/// Returns DbType domain property id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return DbTypeDomainPropertyId;
				}
			}

			/// <summary>
			/// Returns DbType domain property value for the specified domain element.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <returns>DbType domain property value.</returns>
			public sealed override global::Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.DatabaseType GetValue(ManagedMember element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.dbTypePropertyStorage;
			}

			/// <summary>
			/// Sets new DbType domain property value on the specified domain element and raises a cancellable changing event.
			/// </summary>
			/// <param name="element">ManagedMember domain class instance.</param>
			/// <param name="newValue">New DbType domain property value.</param>
			/// <exception cref="global::Microsoft.VisualStudio.Modeling.ChangingException">If any of the client property changing event handlers rejects the change.</exception>
			public sealed override void SetValue(ManagedMember element, global::Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.DatabaseType newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				global::Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.DatabaseType oldValue = GetValue(element);
				// Enum values compare by their underlying number. Two DatabaseType names that
				// share a number count as equal and raise no events.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.dbTypePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region Domain Properties Fields
    	/// <summary>
    	/// These are the values used when no property assignment is passed at creation. ColumnName
    	/// and ForeignKey start as string.Empty, so ValidateNulls reports a new member until
    	/// ColumnName is set.
    	/// </summary>
    	private string columnNamePropertyStorage = string.Empty;
		/// <summary>
		/// The bool fields start false, so a new member is not a primary key, not unique and not an
		/// identity.
		/// </summary>
		private bool primaryKeyPropertyStorage;
		private string foreignKeyPropertyStorage = string.Empty;
		private bool isUniquePropertyStorage;
		private bool isIdentityPropertyStorage;
		/// <summary>
		/// Precision and Scale start at 0. With Precision 8 and Scale 2, six digits remain before
		/// the decimal point, for example 123456.78.
		/// </summary>
		private short precisionPropertyStorage;
		private short scalePropertyStorage;
		private int sizePropertyStorage;
		/// <summary>
		/// The default is the DatabaseType member whose underlying value is 0, or an unnamed 0 if
		/// the enum defines no such member.
		/// </summary>
		private global::Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.DatabaseType dbTypePropertyStorage;

		#endregion Domain Properties Fields
		#region ColumnName domain property code

		/// <summary>
		/// ColumnName domain property.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember/ColumnName.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("c02e6804-459a-4d50-8599-abe67d4d03ae")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.ManagedMember/ColumnName.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember/ColumnName.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public string ColumnName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The field is read directly, so reading raises no events and needs no null check.
				return this.columnNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writing through the handler, not the field, is what raises the changing and
				// changed events. A write that skips the handler also skips any rejection by
				// changing handlers.
				global::Norderio.Sculpture.ManagedMember.ColumnNamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region PrimaryKey domain property code

		/// <summary>
		/// Defines whether the element is a primary key of the associated entity.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember/PrimaryKey.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("0807b728-93c9-4578-8171-e3ae4bb9b138")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.ManagedMember/PrimaryKey.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember/PrimaryKey.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public bool PrimaryKey
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.primaryKeyPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Norderio.Sculpture.ManagedMember.PrimaryKeyPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region ForeignKey domain property code

		/// <summary>
		/// Defines whether the element is a foreign key to another entity.
		/// </summary>
    	[System.ComponentModel.ReadOnly(true)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember/ForeignKey.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("ec2be5af-dca1-4fe7-b44f-41f8821e9301")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.ManagedMember/ForeignKey.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember/ForeignKey.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
    public string ForeignKey
		{
			// Despite the summary, ForeignKey is a string, not a flag, and it starts as
			// string.Empty.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.foreignKeyPropertyStorage;
			}
			// ReadOnly(true) on this property only stops editing in the property grid. Code can
			// still assign ForeignKey through this setter, and the handler's events fire as usual.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Norderio.Sculpture.ManagedMember.ForeignKeyPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region IsUnique domain property code

		/// <summary>
		/// Defines whether the element has a unique constraint in the database.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember/IsUnique.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("c48dca87-33ff-4355-91b1-ecdbe84fd3c9")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.ManagedMember/IsUnique.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember/IsUnique.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public bool IsUnique
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.isUniquePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Norderio.Sculpture.ManagedMember.IsUniquePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region IsIdentity domain property code

		/// <summary>
		/// Defines whether the element is an identity.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("d8cb5b84-1304-4128-84fb-6422283b0823")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember/IsIdentity.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.ManagedMember/IsIdentity.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember/IsIdentity.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public bool IsIdentity
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.isIdentityPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Norderio.Sculpture.ManagedMember.IsIdentityPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region Precision domain property code

		/// <summary>
		/// Definies the number of significant digits of the database type, e.g, 8.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember/Precision.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("fbe66f8f-1574-4637-877c-a3ef524a0d81")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.ManagedMember/Precision.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember/Precision.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public short Precision
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.precisionPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Norderio.Sculpture.ManagedMember.PrecisionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region Scale domain property code

		/// <summary>
		/// Definies the number of scale digits of the database type, e.g, 2.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.ManagedMember/Scale.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("79934295-d4b5-415e-b358-1501a8658a0b")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember/Scale.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember/Scale.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public short Scale
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.scalePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Norderio.Sculpture.ManagedMember.ScalePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region Size domain property code

		/// <summary>
		/// The size of the database type, e.g., 50.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.ManagedMember/Size.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("6d14b2ba-6b79-4ddf-a028-021d3091cd6f")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember/Size.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember/Size.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public int Size
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.sizePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Norderio.Sculpture.ManagedMember.SizePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region DbType domain property code

		/// <summary>
		/// Database Type, an enum matching the .NET database types.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("e52c501c-20ff-4182-96d5-b68f042eea2d")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.ManagedMember/DbType.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.CategoryResource("Norderio.Sculpture.ManagedMember/DbType.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.ManagedMember/DbType.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public global::Microsoft.Practices.RepositoryFactory.SchemaDiscovery.ObjectModel.Base.DatabaseType DbType
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.dbTypePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::Norderio.Sculpture.ManagedMember.DbTypePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#endregion

		#region Domain Roles

    /// <summary>
    /// Virtual, so a subclass can change how the owner is found. Callers of this property then get
    /// the overridden result, not the link lookup.
    /// </summary>
    public virtual ManagedEntity ManagedEntity
		{
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                // Returns the element at the other end of the ManagedEntityHasMembers link. The
                // "as" cast yields null when no link exists or when the linked element is not a
                // ManagedEntity.
                return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.ManagedEntityHasMembers.ManagedMemberDomainRoleId) as ManagedEntity;
            }
            [global::System.Diagnostics.DebuggerStepThrough]
            set
            {
                // Goes through the link role, not a field, so the owning entity is whatever the
                // store's ManagedEntityHasMembers link says. Code that reads the link directly
                // sees the same owner as this property.
                global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.ManagedEntityHasMembers.ManagedMemberDomainRoleId, value);
            }
		}

		#endregion

#region Null Error Handling

    /// <summary>
    /// Validation method to check that the column name is set and that a primary key member is not nullable
    /// </summary>
    /// <param name="context">Validation context.</param>
    [global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
    public override void ValidateNulls(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
    {
        // Base checks run first, so their errors precede these in the context, and the inherited
        // rules still apply. Dropping this call would skip them. This method runs on Open, Save
        // and Menu validation only, so plain edits in the designer never trigger it.
        base.ValidateNulls(context);

        // Only a value equal to string.Empty is reported here. The backing field starts as
        // string.Empty, so every newly created member logs this error until a column name is
        // assigned. A null ColumnName does not match this test.
        if (ColumnName == string.Empty)
        {
            context.LogError(
              "The Property 'ColumnName' does not allow Null",
              "Null Error",
              this);
        }
        // IsNullable is not declared in this class, so it comes from Member. Both flags must be
        // true for this error to be logged. The two checks are independent, so one member can log
        // both the null error and the primary key error in the same run.
        if (PrimaryKey == true && IsNullable == true)
        {
        	context.LogError(
			  "The Primary key Member cannot be Nullable",
			  "Primary Key Error",
			  this);
        }
    }
#endregion
    }
	#endregion ManagedMember domain class
}

#pragma warning restore 1591
