using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling.Validation;


namespace Norderio.Sculpture
{
	#region ExtendibleElementPlacementAction
	#endregion ExtendibleElementPlacementAction

	#region ExtendibleElementConnectAction
	#endregion ExtendibleElementConnectAction

	#region ExtendibleElementDragDropAction
	#endregion ExtendibleElementDragDropAction

	#region ExtendibleElementDeleteAction
	#endregion ExtendibleElementDeleteAction

	/// <summary>
	/// Abstract base for named model elements. It also carries ExternProps, a string of extra
	/// properties hidden from the property grid. Validation is enabled, so ValidateName runs for
	/// every subclass.
	/// </summary>
	[global::System.CLSCompliant(true)]
	[DescriptionResource(@"Norderio.Sculpture.ExtendibleElement.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"Norderio.Sculpture.ExtendibleElement.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), @"Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("846e1942-69d1-4e79-97ac-fe3f050d053f")]
	[ValidationState(ValidationState.Enabled)]
	[global::System.Diagnostics.DebuggerDisplayAttribute("{GetType().Name,nq} (" + @"Name" + " = {" + "namePropertyStorage" + "})")]
	public abstract class ExtendibleElement : ModelElement
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ExtendibleElement domain class id.
		/// </summary>
		public static readonly new Guid DomainClassId = new Guid(0x846e1942, 0x69d1, 0x4e79, 0x97, 0xac, 0xfe, 0x3f, 0x05, 0x0d, 0x05, 0x3f);
		/// <summary>
		/// Domain Property "Name" id.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new Guid(0x9889bb51, 0xeee1, 0x4856, 0x8f, 0x06, 0x53, 0x33, 0x92, 0x01, 0xb4, 0x30);
		/// <summary>
		/// Domain Property "ExternProps" id.
		/// </summary>
		public static readonly global::System.Guid ExternPropsDomainPropertyId = new Guid(0xd09a43d8, 0xef37, 0x4fe0, 0x9c, 0x66, 0x17, 0x0a, 0x95, 0x7e, 0x1c, 0x10);

		/// <summary>
		/// Constructor which takes the partition in which to create the element.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		protected ExtendibleElement(Partition partition, params PropertyAssignment[] propertyAssignments)
			: 
			base(partition, propertyAssignments)
		{
		}
		#endregion      

		#region Custom accessors, event methods and handlers

		#region Name domain property code
		/// <summary>
		/// Name of the element.
		/// </summary>
		[DisplayNameResource("Norderio.Sculpture.ExtendibleElement/Name.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[ElementName]
		[DescriptionResource("Norderio.Sculpture.ExtendibleElement/Name.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[CategoryResource("Norderio.Sculpture.ExtendibleElement/Name.Category", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectId("9889bb51-eee1-4856-8f06-53339201b430")]
		[DefaultValue("")]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Goes through the handler so the store raises its change events and the model is
				// notified. Writing namePropertyStorage directly would bypass both.
				NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts empty to match DefaultValue(""), so a new element fails ValidateName until it is
		/// given a name.
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// Domain Property "Name" value handler.
		/// </summary>
		internal sealed class NamePropertyHandler : DomainPropertyValueHandler<ExtendibleElement, global::System.String>
		{
			private NamePropertyHandler()
			{
			}
			/// <summary>
			/// Domain Property Id accessor.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return ExtendibleElement.NameDomainPropertyId; }
			}

			/// <summary>
			/// Returns a value of Name domain property.
			/// </summary>
			public sealed override global::System.String GetValue(ExtendibleElement element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets a value of Name domain property.
			/// </summary>
			public sealed override void SetValue(ExtendibleElement element, global::System.String newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				global::System.String oldValue = this.GetValue(element);
				// String comparison by value: assigning the current value raises no events and
				// sends no notification.
				if (newValue != oldValue)
				{
					// ValueChanging runs before the field is written and ValueChanged after it, so
					// listeners see the old value first and then the new one.
					this.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			protected override void OnValueChanged(ExtendibleElement element, global::System.String oldValue, global::System.String newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);
				// Needs at least one SculptureModel in this element's store, otherwise indexing
				// [0] throws. Only the first model found is told about the rename.
				element.Store.ElementDirectory.FindElements<SculptureModel>()[0].ExecutePropertyChanged(element, "Name", oldValue, newValue);
			}

			/// <summary>
			/// NamePropertyHandler singleton.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
		}

		#endregion Name domain property code

		#region Validation Methods
		/// <summary>
		/// Validates that the Name property is set.
		/// </summary>
		[ValidationMethod(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu)]
		public virtual void ValidateName(ValidationContext context)
		{
			// Whitespace-only names pass this check. Name is null or empty when the error is
			// logged, so the message shows empty quotes, for example "The
			// Norderio.Sculpture.DataCollection '' Name property is not set."
			if (string.IsNullOrEmpty(this.Name))
				context.LogError(string.Format("The {0} '{1}' Name property is not set.", this.GetType().ToString(), this.Name), "Null Error", this);
		}
		#endregion

		#region externProps domain property code

		/// <summary>
		/// Stores the external properties of the element.
		/// </summary>
		[DisplayNameResource("Norderio.Sculpture.ExtendibleElement/ExternProps.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[Browsable(false)]
		[global::System.ComponentModel.ReadOnly(true)]
		[DescriptionResource("Norderio.Sculpture.ExtendibleElement/ExternProps.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DomainObjectId("d09a43d8-ef37-4fe0-9c66-170a957e1c10")]
		public string ExternProps
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.externPropsPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The property is hidden and read-only in the property grid, but code can still
				// set it here, and doing so raises the usual change events.
				ExternPropsPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts empty, so an element with no extra properties holds "" rather than null.
		/// </summary>
		private string externPropsPropertyStorage = string.Empty;
		/// <summary>
		/// Domain Property "ExternProps" value handler.
		/// </summary>
		internal sealed class ExternPropsPropertyHandler : DomainPropertyValueHandler<ExtendibleElement, global::System.String>
		{
			/// <summary>
			/// ExternPropsPropertyHandler singleton.
			/// </summary>
			public static readonly ExternPropsPropertyHandler Instance = new ExternPropsPropertyHandler();

			private ExternPropsPropertyHandler()
			{
			}
			/// <summary>
			/// Domain Property Id accessor.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return ExtendibleElement.ExternPropsDomainPropertyId; }
			}

			/// <summary>
			/// Returns a value of ExternProps domain property.
			/// </summary>
			public sealed override global::System.String GetValue(ExtendibleElement element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.externPropsPropertyStorage;
			}
			/// <summary>
			/// Sets a value of ExternProps domain property.
			/// </summary>
			public sealed override void SetValue(ExtendibleElement element, global::System.String newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				global::System.String oldValue = this.GetValue(element);
				// Same rule as Name: an unchanged value raises no events and sends no
				// notification.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.externPropsPropertyStorage = newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			protected override void OnValueChanged(ExtendibleElement element, global::System.String oldValue, global::System.String newValue)
			{
				base.OnValueChanged(element, oldValue, newValue);
				// Unlike Name, no property name is passed. This also needs a SculptureModel in the
				// store, and only the first one found is notified.
				element.Store.ElementDirectory.FindElements<SculptureModel>()[0].ExecuteExternalPropertyChanged(element, oldValue, newValue);
			}
		}
		#endregion externProps domain property code

		#region Property initializers

		#endregion Property initializers

		#endregion Custom accessors, event methods and handlers
	}
}
