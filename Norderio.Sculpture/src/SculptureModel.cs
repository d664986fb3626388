using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling.Diagrams;

using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using Norderio.Sculpture.MoldInterfaces;

namespace Norderio.Sculpture
{
	#region SculptureModel
	/// <summary>
	/// Root element of the model.
	/// </summary>
	[ValidationState(ValidationState.Enabled)]
	[DisplayNameResource("Norderio.Sculpture.SculptureModel.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("ecc541e9-5158-4c91-8eb6-025feec1bf32")]
	[DescriptionResource("Norderio.Sculpture.SculptureModel.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class SculptureModel : CommentDisconnectableElement
	{
		#region Constructor, domain properties
		/// <summary>
		/// SculptureModel domain class id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xecc541e9, 0x5158, 0x4c91, 0x8e, 0xb6, 0x02, 0x5f, 0xee, 0xc1, 0xbf, 0x32);

		#region MoldReferences domain property code

		/// <summary>
		/// MoldReferences domain property id.
		/// </summary>
		public static readonly System.Guid MoldReferencesDomainPropertyId = new System.Guid(0xae9b89e1, 0x45cb, 0x4a91, 0x9c, 0xe7, 0x5a, 0x64, 0x7c, 0x13, 0xd8, 0x23);

		/// <summary>
		/// Provides access to the domain property value handler for the MoldReferences domain property.
		/// </summary>
		internal sealed partial class MoldReferencesPropertyHandler : DomainPropertyValueHandler<SculptureModel, System.String>
		{
			private MoldReferencesPropertyHandler()
			{
			}

			/// <summary>
			/// Gets the id of the MoldReferences domain property.
			/// </summary>
			public sealed override System.Guid DomainPropertyId { [global::System.Diagnostics.DebuggerStepThrough] get { return MoldReferencesDomainPropertyId; } }

			/// <summary>
			/// Gets the value of the MoldReferences domain property.
			/// </summary>
			/// <param name="element">SculptureModel instance whose property value is to be retrieved.</param>
			/// <returns>Property value.</returns>
			public sealed override global::System.String GetValue(SculptureModel element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.moldReferencesPropertyStorage;
			}

			/// <summary>
			/// Sets the value of the MoldReferences domain property.
			/// </summary>
			/// <param name="element">SculptureModel instance whose property value is to be set.</param>
			/// <param name="newValue">Specifies the new value of the property.</param>
			public sealed override void SetValue(SculptureModel element, global::System.String newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				global::System.String oldValue = GetValue(element);
				// Assigning the current value again returns here without raising the changing or
				// changed notifications.
				if (newValue != oldValue)
				{
					// The changing notification fires while the field still holds the old value,
					// and the changed notification fires after the store. Handlers that read the
					// property therefore see the old value first and then the new one.
					ValueChanging(element, oldValue, newValue);
					element.moldReferencesPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of the handler for the MoldReferences domain property.
			/// </summary>
			public static readonly MoldReferencesPropertyHandler Instance = new MoldReferencesPropertyHandler();
		}
		
		/// <summary>
		/// The empty-string default means a new model reports no mold references until one is
		/// assigned.
		/// </summary>
		private string moldReferencesPropertyStorage = string.Empty;
		
		/// <summary>
		/// Storage for the MoldReferences domain property.
		/// </summary>
		[DomainObjectId("ae9b89e1-45cb-4a91-9ce7-5a647c13d823")]
		[global::System.ComponentModel.Browsable(false)]
		[DisplayNameResource("Norderio.Sculpture.SculptureModel/MoldReferences.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.SculptureModel/MoldReferences.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.ReadOnly(true)]
		public string MoldReferences
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.moldReferencesPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting through the singleton handler rather than the field keeps every write on
				// the notification path above.
				SculptureModel.MoldReferencesPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#region MoldXMLStore domain property code

		/// <summary>
		/// MoldXMLStore domain property id.
		/// </summary>
		public static readonly System.Guid MoldXMLStoreDomainPropertyId = new System.Guid(0x1e65d1da, 0xd9d8, 0x4136, 0x93, 0xda, 0x29, 0x3b, 0x8b, 0xdc, 0xb8, 0x61);

		/// <summary>
		/// Provides access to the domain property value handler for the MoldXMLStore domain property.
		/// </summary>
		internal sealed partial class MoldXMLStorePropertyHandler : DomainPropertyValueHandler<SculptureModel, System.String>
		{
			private MoldXMLStorePropertyHandler()
			{
			}

			/// <summary>
			/// Gets the id of the MoldXMLStore domain property.
			/// </summary>
			public sealed override System.Guid DomainPropertyId { [global::System.Diagnostics.DebuggerStepThrough] get { return MoldXMLStoreDomainPropertyId; } }

			/// <summary>
			/// Gets the value of the MoldXMLStore domain property.
			/// </summary>
			/// <param name="element">SculptureModel instance whose property value is to be retrieved.</param>
			/// <returns>Property value.</returns>
			public sealed override global::System.String GetValue(SculptureModel element)
			{
				if (element == null) throw new ArgumentNullException("element");
				return element.moldXMLStorePropertyStorage;
			}

			/// <summary>
			/// Sets the value of the MoldXMLStore domain property.
			/// </summary>
			/// <param name="element">SculptureModel instance whose property value is to be set.</param>
			/// <param name="newValue">Specifies the new value of the property.</param>
			public sealed override void SetValue(SculptureModel element, global::System.String newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				global::System.String oldValue = GetValue(element);
				// Equal strings skip both notifications, so assigning the same XML text is a
				// no-op.
				if (newValue != oldValue)
				{
					// The order is changing, then store, then changed, the same sequence as
					// MoldReferences.
					ValueChanging(element, oldValue, newValue);
					element.moldXMLStorePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of the handler for the MoldXMLStore domain property.
			/// </summary>
			public static readonly MoldXMLStorePropertyHandler Instance = new MoldXMLStorePropertyHandler();
		}
		
		/// <summary>
		/// The empty-string default means a new model starts with no stored mold XML.
		/// </summary>
		private string moldXMLStorePropertyStorage = string.Empty;
		
		/// <summary>
		/// Storage for the MoldXMLStore domain property.
		/// </summary>
		[DomainObjectId("1e65d1da-d9d8-4136-93da-293b8bdcb861")]
		[global::System.ComponentModel.Browsable(false)]
		[DisplayNameResource("Norderio.Sculpture.SculptureModel/MoldXMLStore.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[DescriptionResource("Norderio.Sculpture.SculptureModel/MoldXMLStore.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.ReadOnly(true)]
		public string MoldXMLStore
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.moldXMLStorePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes go through the handler so that a change to this property raises
				// notifications.
				SculptureModel.MoldXMLStorePropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		/// <summary>
		/// SculptureModel domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be set after the element is created.</param>
		public SculptureModel(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments) {}
		/// <summary>
		/// SculptureModel domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to be set after the element is created.</param>
		public SculptureModel(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Opposite domain role accessors

		/// <summary>
		/// Gets a list of Comments.
		/// </summary>
		public virtual LinkedElementCollection<Comment> Comments
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Each access builds a new collection view over the SculptureModelHasComments
				// links, so adding to or removing from it changes those links.
				return new LinkedElementCollection<Comment>(this, SculptureModelHasComments.SculptureModelDomainRoleId);
			}
		}

		/// <summary>
		/// Gets a list of Entities.
		/// </summary>
		public virtual LinkedElementCollection<Entity> Entities
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a new view over the SculptureModelHasEntities links on every read.
				return new LinkedElementCollection<Entity>(this, SculptureModelHasEntities.SculptureModelDomainRoleId);
			}
		}

		/// <summary>
		/// Gets a list of ExternalTypes.
		/// </summary>
		public virtual LinkedElementCollection<ExternalType> ExternalTypes
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a new view over the SculptureModelHasExternalTypes links on every read.
				return new LinkedElementCollection<ExternalType>(this, SculptureModelHasExternalTypes.SculptureModelDomainRoleId);
			}
		}

		/// <summary>
		/// Gets a list of DataContracts.
		/// </summary>
		public virtual LinkedElementCollection<DataContract> DataContracts
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a new view over the SculptureModelHasDataContracts links on every read.
				return new LinkedElementCollection<DataContract>(this, SculptureModelHasDataContracts.SculptureModelDomainRoleId);
			}
		}

		/// <summary>
		/// Gets a list of DataContractEnum.
		/// </summary>
		public virtual LinkedElementCollection<DataContractEnum> DataContractEnum
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a new view over the SculptureModelHasDataContractEnum links on every
				// read.
				return new LinkedElementCollection<DataContractEnum>(this, SculptureModelHasDataContractEnum.SculptureModelDomainRoleId);
			}
		}

		/// <summary>
		/// Gets a list of DataCollections.
		/// </summary>
		public virtual LinkedElementCollection<DataCollection> DataCollections
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a new view over the SculptureModelHasDataCollections links on every
				// read.
				return new LinkedElementCollection<DataCollection>(this, SculptureModelHasDataCollections.SculptureModelDomainRoleId);
			}
		}

		/// <summary>
		/// Gets a list of FaultContracts.
		/// </summary>
		public virtual LinkedElementCollection<FaultContract> FaultContracts
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a new view over the SculptureModelHasFaultContracts links on every read.
				return new LinkedElementCollection<FaultContract>(this, SculptureModelHasFaultContracts.SculptureModelDomainRoleId);
			}
		}

		/// <summary>
		/// Gets a list of Services.
		/// </summary>
		public virtual LinkedElementCollection<Service> Services
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is a new view over the SculptureModelHasServices links on every read.
				return new LinkedElementCollection<Service>(this, SculptureModelHasServices.SculptureModelDomainRoleId);
			}
		}
		#endregion
		
		#region CanMerge, Merge, MergeRelate, and MergeDisconnect

		/// <summary>
		/// Determines whether this element can merge the root element of a given prototype.
		/// </summary>
		/// <param name="rootElement">Root element of the prototype that is to be merged.</param>
		/// <param name="elementGroupPrototype">Prototype of the element group that is to be merged.</param>
		/// <returns>true if the element can merge</returns>
		protected override bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			// A missing prototype is rejected before any type test, even when rootElement is null.
			if (elementGroupPrototype == null)
				throw new ArgumentNullException("elementGroupPrototype");

			// With no root element, the decision falls through to the base class.
			if (rootElement != null)
			{
				// IsDerivedFrom also accepts subclasses, so a domain class derived from any of the
				// eight listed kinds can be merged onto the model.
				DomainClassInfo element = Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (element.IsDerivedFrom(global::Norderio.Sculpture.DataContractEnum.DomainClassId))
				{
					return true;
				}
				if (element.IsDerivedFrom(DataCollection.DomainClassId))
				{
					return true;
				}
				if (element.IsDerivedFrom(FaultContract.DomainClassId))
				{
					return true;
				}
				if (element.IsDerivedFrom(Service.DomainClassId))
				{
					return true;
				}
				if (element.IsDerivedFrom(DataContract.DomainClassId))
				{
					return true;
				}
				if (element.IsDerivedFrom(Entity.DomainClassId))
				{
					return true;
				}
				if (element.IsDerivedFrom(ExternalType.DomainClassId))
				{
					return true;
				}
				if (element.IsDerivedFrom(Comment.DomainClassId))
				{
					return true;
				}
			}
			// Any kind not listed above is left to the base class to decide.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Relates the given element to this element.
		/// </summary>
		/// <param name="sourceElement">Element that is to be related.</param>
		/// <param name="elementGroup">Element group being merged.</param>
		protected override void MergeRelate(
			ModelElement sourceElement,
			ElementGroup elementGroup)
		{
			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");

			// The type tests run in a fixed order and stop at the first match. If one listed kind
			// derived from another, it would be filed under whichever test comes first. This order
			// must match MergeDisconnect.
			DataContractEnum dataContractEnum = sourceElement as DataContractEnum;
			if (dataContractEnum != null)
			{
				// The property shares its name with the type, so "this." makes clear that the
				// collection is meant here.
				this.DataContractEnum.Add(dataContractEnum);
				return;
			}
			DataCollection dataCollection = sourceElement as DataCollection;
			if (dataCollection != null)
			{
				DataCollections.Add(dataCollection);
				return;
			}
			FaultContract faultContract = sourceElement as FaultContract;
			if (faultContract != null)
			{
				FaultContracts.Add(faultContract);
				return;
			}
			Service service = sourceElement as Service;
			if (service != null)
			{
				Services.Add(service);
				return;
			}
			DataContract dataContract = sourceElement as DataContract;
			if (dataContract != null)
			{
				DataContracts.Add(dataContract);
				return;
			}
			Entity entity = sourceElement as Entity;
			if (entity != null)
			{
				Entities.Add(entity);
				return;
			}
			ExternalType externalType = sourceElement as ExternalType;
			if (externalType != null)
			{
				ExternalTypes.Add(externalType);
				return;
			}
			Comment comment = sourceElement as Comment;
			if (comment != null)
			{
				Comments.Add(comment);
				return;
			}
			// Elements of kinds not listed above are related by the base class.
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Disconnects the given element from this element.
		/// </summary>
		/// <param name="sourceElement">Element that is to be disconnected.</param>
		protected override void MergeDisconnect(ModelElement sourceElement)
		{
			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");

			// The type-test order matches MergeRelate, so an element is removed from the same
			// relationship it was added to.
			DataContractEnum dataContractEnum = sourceElement as DataContractEnum;
			if (dataContractEnum != null)
			{
				// Every link between this model and the element is deleted, so duplicate links are
				// removed as well.
				foreach (SculptureModelHasDataContractEnum link in SculptureModelHasDataContractEnum.GetLinks(this, dataContractEnum))
				{
					// Both role ids are passed to Delete, which, as used in the Modeling SDK,
					// keeps the delete from spreading to either the model or the element. Only the
					// link goes, and the element stays in the store.
					link.Delete(new Guid[]
					{
						SculptureModelHasDataContractEnum.SculptureModelDomainRoleId,
						SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId,
					});
				}
				return;
			}
			DataCollection dataCollection = sourceElement as DataCollection;
			if (dataCollection != null)
			{
				foreach (SculptureModelHasDataCollections link in SculptureModelHasDataCollections.GetLinks(this, dataCollection))
				{
					link.Delete(new Guid[]
					{
						SculptureModelHasDataCollections.SculptureModelDomainRoleId,
						SculptureModelHasDataCollections.DataCollectionDomainRoleId,
					});
				}
				return;
			}
			FaultContract faultContract = sourceElement as FaultContract;
			if (faultContract != null)
			{
				foreach (SculptureModelHasFaultContracts link in SculptureModelHasFaultContracts.GetLinks(this, faultContract))
				{
					link.Delete(new Guid[]
					{
						SculptureModelHasFaultContracts.SculptureModelDomainRoleId,
						SculptureModelHasFaultContracts.FaultContractDomainRoleId,
					});
				}
				return;
			}
			Service service = sourceElement as Service;
			if (service != null)
			{
				foreach (SculptureModelHasServices link in SculptureModelHasServices.GetLinks(this, service))
				{
					link.Delete(new Guid[]
					{
						SculptureModelHasServices.SculptureModelDomainRoleId,
						SculptureModelHasServices.ServiceDomainRoleId,
					});
				}
				return;
			}
			DataContract dataContract = sourceElement as DataContract;
			if (dataContract != null)
			{
				foreach (SculptureModelHasDataContracts link in SculptureModelHasDataContracts.GetLinks(this, dataContract))
				{
					link.Delete(new Guid[]
					{
						SculptureModelHasDataContracts.SculptureModelDomainRoleId,
						SculptureModelHasDataContracts.DataContractDomainRoleId,
					});
				}
				return;
			}
			Entity entity = sourceElement as Entity;
			if (entity != null)
			{
				foreach (SculptureModelHasEntities link in SculptureModelHasEntities.GetLinks(this, entity))
				{
					link.Delete(new Guid[]
					{
						SculptureModelHasEntities.SculptureModelDomainRoleId,
						SculptureModelHasEntities.EntityDomainRoleId,
					});
				}
				return;
			}
			ExternalType externalType = sourceElement as ExternalType;
			if (externalType != null)
			{
				foreach (SculptureModelHasExternalTypes link in SculptureModelHasExternalTypes.GetLinks(this, externalType))
				{
					link.Delete(new Guid[]
					{
						SculptureModelHasExternalTypes.SculptureModelDomainRoleId,
						SculptureModelHasExternalTypes.ExternalTypeDomainRoleId,
					});
				}
				return;
			}
			Comment comment = sourceElement as Comment;
			if (comment != null)
			{
				foreach (SculptureModelHasComments link in SculptureModelHasComments.GetLinks(this, comment))
				{
					link.Delete(new Guid[]
					{
						SculptureModelHasComments.SculptureModelDomainRoleId,
						SculptureModelHasComments.CommentDomainRoleId,
					});
				}
				return;
			}
			// Kinds not listed above are left to the base class.
			base.MergeDisconnect(sourceElement);
		}
		#endregion
	}
	#endregion
}
