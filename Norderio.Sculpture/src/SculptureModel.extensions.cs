using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture.SerializableTypes;
using System.Windows.Forms;
using System;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualStudio;
using SD = System.Diagnostics;


namespace Norderio.Sculpture
{
	#region SculptureModel
	public partial class SculptureModel
	{
		#region Variables

		/// <summary>
		/// The list starts empty and is replaced wholesale by the setter. Anything holding the old
		/// list keeps the old contents.
		/// </summary>
		private List<Mold> _molds = new List<Mold>();

		public event EventHandler PropertyChanged;
		
		/// <summary>
		/// The table starts empty. Contents are supplied by the caller through the setter or by
		/// adding to it.
		/// </summary>
		private System.Collections.Hashtable _externalProperties = new System.Collections.Hashtable();

		/// <summary>
		/// Keys are ElementType values and each value must be a List of IModelElementValidator.
		/// ExecuteValidators casts the entry to that type, so any other value type throws an
		/// InvalidCastException.
		/// </summary>
		private System.Collections.Hashtable _validators = new System.Collections.Hashtable();

		/// <summary>
		/// Keys are ElementType values and each value must be a List of IPropertyMonitor, as cast
		/// in ExecutePropertyChanged.
		/// </summary>
		private System.Collections.Hashtable _propertyChangeInterfaces = new System.Collections.Hashtable();

		private List<IPreGenerate> _preGenerateActions = new List<IPreGenerate>();

		private List<IPostGenerate> _postGenerateActions = new List<IPostGenerate>();
		
		#endregion

		#region Properties

		[CLSCompliant(false)]
		public List<Mold> Molds
		{
			get {
				return this._molds;
			}
			set {
				this._molds = value;
			}
		}

		public System.Collections.Hashtable ExternalProperties
		{
			get {
				return this._externalProperties;
			}
			set {
				this._externalProperties = value;
			}
		}		

		public System.Collections.Hashtable Validators
		{
			get { 
				return this._validators; 
			}
			set {
				this._validators = value; 
			}
		}

		public System.Collections.Hashtable PropertyChangeInterfaces
		{
			get { 
				return this._propertyChangeInterfaces; 
			}
			set { 
				this._propertyChangeInterfaces = value; 
			}
		}

		[CLSCompliant(false)]
		public List<IPreGenerate> PreGenerateActions 
		{
			get { 
				return this._preGenerateActions; 
			}
			set { 
				this._preGenerateActions = value; 
			}
		}

		[CLSCompliant(false)]
		public List<IPostGenerate> PostGenerateActions 
		{
			get { 
				return this._postGenerateActions; 
			}
			set { 
				this._postGenerateActions = value; 
			}
		}
		#endregion

		#region Methods

		[CLSCompliant(false)]
		public void ExecuteValidators(ModelElement element, ValidationContext context, ElementType elementType)
		{
			// An element type with no registered validators is skipped silently.
			if (!this._validators.Contains(elementType))
				return;

			foreach(IModelElementValidator validator in (List<IModelElementValidator>)this._validators[elementType])
			{
				// A failing validator is reported in a message box and the remaining validators
				// still run, so one plug-in cannot stop validation. This blocks on a UI thread.
				try
				{
					validator.Validate(element, context);
				}
				catch (Exception ex)
				{
					MessageBox.Show(string.Format("Error While Validation.{0}Validation Class: {1}.{0}Error Details: {2}", Environment.NewLine, validator.GetType().ToString(), ex.Message));
				}
			}
		}

		[CLSCompliant(false)]
		public void ExecuteExternalPropertyChanged(ModelElement element, string oldValue, string newValue)
		{
			// A null or empty new value means nothing to compare, so no notification is sent.
			if (string.IsNullOrEmpty(newValue))
				return;

			// The old value may be empty or fail to deserialize. The null result is handled below
			// by treating every new property as changed.
			ExternalProperties oldProperties = SerializationHelper.Deserialize(oldValue, typeof(ExternalProperties)) as ExternalProperties;
			ExternalProperties newProperties = SerializationHelper.Deserialize(newValue, typeof(ExternalProperties)) as ExternalProperties;

			string valueChange;

			foreach (ExternalProperty property in newProperties.Properties)
			{
				valueChange = null;

				// Without old properties, valueChange stays null. The monitor then receives null
				// as the old value.
				if (oldProperties != null)
					valueChange = GetPropertyChanged(property, oldProperties);

				// A value that differs from the one before, including none before, is a change.
				// Only the first changed property is reported, and the loop stops here. For
				// example, if two external properties changed, only the one listed first in the
				// new set reaches the monitors.
				if (valueChange != property.Value || oldProperties == null)
				{
					this.ExecutePropertyChanged(element, property.Name, valueChange, property.Value);
					break;
				}
			}
		}
		
		public void ExecutePropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue)
		{
			// The PropertyChanged event fires before the element-type lookup. Listeners therefore
			// hear about every change, even for elements with no matching ElementType or no
			// monitors.
			this.OnPropertyChanged(element);

			ElementType elementType;

			try
			{
				// The simple class name is taken after the last dot and must match an ElementType
				// member name exactly. For example, "Norderio.Sculpture.Entity" becomes "Entity".
				elementType = (ElementType)Enum.Parse(typeof(ElementType), element.GetType().ToString().Substring(element.GetType().ToString().LastIndexOf('.') + 1));
			}
			catch
			{
				// A class with no matching ElementType member gets no monitor calls. This is not
				// treated as an error.
				return;
			}

			if (!this._propertyChangeInterfaces.Contains(elementType))
				return;

			foreach (IPropertyMonitor monitor in (List<IPropertyMonitor>)this._propertyChangeInterfaces[elementType])
			{				
				// Each monitor is isolated. An exception shows a message box and the next monitor
				// still runs.
				try
				{
					monitor.PropertyChanged(element, propertyName, oldValue, newValue);
				}
				catch (Exception ex)
				{
					MessageBox.Show(string.Format("Error While Notify Property Changed.{0}Property Monitor Class: {1}.{0}Error Details: {2}", Environment.NewLine, monitor.GetType().ToString(), ex.Message));				
				}
			}
		}

		private string GetPropertyChanged(ExternalProperty newProperty, ExternalProperties oldProperties)
		{
			if (oldProperties == null)
					return null;

			foreach (ExternalProperty oldProperty in oldProperties.Properties)
			{
				// The old value of the property with the same Name and MoldName. A property
				// missing from the old set had none and yields null.
				if (oldProperty.Name == newProperty.Name &&
					oldProperty.MoldName == newProperty.MoldName)
					return oldProperty.Value;
			}

			return null;
		}

		private void OnPropertyChanged(ModelElement element)
		{
			// The handler is checked for null because raising an event with no subscribers would
			// throw.
			if (this.PropertyChanged != null)
				this.PropertyChanged(element, EventArgs.Empty);
		}
		#endregion
		
		/// <summary>
		/// Called when the SculptureModel element is being validated. Calls Validators.
		/// Can be extended by partial class implementations,
		/// but should not be overridden by external code by extending the partial class.
		/// </summary>
		/// <param name="context">Validation context.</param>
		[ValidationMethod(ValidationCategories.Menu | ValidationCategories.Save | ValidationCategories.Open)]
		public virtual void Validate(ValidationContext context)
		{
			// Model-level checks are left entirely to validators registered under
			// ElementType.SculptureModel.
			ExecuteValidators(this, context, ElementType.SculptureModel);
		}


		/// <summary>
		/// Validate ambiguity of monikers that this model resolves.
		/// </summary>
		/// <param name="context">Context for current validation run.</param>
		[ValidationMethod(
			ValidationCategories.Load |
			ValidationCategories.Open)]
		private void ValidateMonikerAmbiguity(ValidationContext context)
		{
			// Go through each element to see if there is an ambiguity
			IDictionary<Guid, IMonikerResolver> domainbasedResolvers = SculptureSerializationHelper.Instance.GetMonikerResolvers(this.Store);
			// Every element in the store is fed to its domain model's resolver, and duplicates
			// surface as AmbiguousMonikerException. This runs only on load and open.
			foreach (ModelElement element in this.Store.ElementDirectory.AllElements)
			{
				Guid domainModelId = element.GetDomainClass().DomainModel.Id;
				IMonikerResolver resolver = null;
				// Elements whose domain model has no resolver, or a null one, are skipped.
				if (domainbasedResolvers.TryGetValue(domainModelId, out resolver) && resolver != null)
				{
					SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
					if (simpleResolver != null)
					{
						// Each ambiguity is logged against this model and the conflicting element,
						// and the scan continues. One error does not hide later ones.
						try
						{
							// Process the element
							simpleResolver.ProcessAddedElement(element);
						}

						catch (AmbiguousMonikerException ex )
						{
							// Log the ambiguous moniker error
							context.LogError(
								string.Format(CultureInfo.CurrentCulture, SculptureDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), ex.Moniker, SerializationUtilities.GetElementName(element), SerializationUtilities.GetElementName(ex.Element)),
								"AmbiguousMoniker",
								this,
								ex.Element);
						}
					}
				}
			}

			foreach (IMonikerResolver resolver in domainbasedResolvers.Values)
			{
				SimpleMonikerResolver simpleResolver = domainbasedResolvers as SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.Dispose();
				}
			}
			// The resolver table is cleared after use, so this check does not leave entries
			// behind.
			domainbasedResolvers.Clear();
		}
	}
	#endregion
}
