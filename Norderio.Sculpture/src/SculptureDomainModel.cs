/*
 * Registers a modeling domain with a Visual Studio Modeling SDK Store. It reports the domain's
 * classes, its domain properties and its relationship roles, and builds instances of those classes
 * on request. The reported classes are elements, relationships, the diagram with its shapes and
 * connectors, and rules. For element and link creation, the store passes a Type; each factory
 * method turns it into an index through a static dictionary filled on first use, then a switch
 * constructs the object in the given partition. The factory maps, the resource manager and the
 * copy and delete closure filters are all static caches, created lazily and shared by every
 * instance and every store. The diagram rules named in the type list can be switched on or off for
 * one store through the two rule helpers at the end.
 */
namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Resources;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	#region SculptureDomainModel domain model
	/// <summary>
	/// DomainSpecific class for domain model SculptureDomainModel
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResource("Norderio.Sculpture.SculptureDomainModel.Description",
		 typeof(global::Norderio.Sculpture.SculptureDomainModel),
		 "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("Norderio.Sculpture.SculptureDomainModel.DisplayName",
		 typeof(global::Norderio.Sculpture.SculptureDomainModel),
		 "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[DomainObjectId("2a3dad7a-2306-4e90-b37a-5536ab97e50a")]
	public partial class SculptureDomainModel : DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// SculptureDomainModel domain model Id.
		/// </summary>
		public static readonly Guid DomainModelId = new Guid(0x2a3dad7a, 0x2306, 0x4e90, 0xb3, 0x7a, 0x55, 0x36, 0xab, 0x97, 0xe5, 0x0a);

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store where this domain model is loaded.</param>
		public SculptureDomainModel(Store store)
			: base(store, DomainModelId)
		{
		}
		#endregion

		#region Domain model reflection

		#region GetGenerated<Domain Items> methods
		/// <summary>
		/// GetGeneratedDomainModelTypes
		/// </summary>
		/// <returns>Returns an array of System.Type containing the generated Domain Model Types</returns>
		protected sealed override Type[] GetGeneratedDomainModelTypes()
		{
			// The 61 slots run in groups: domain element classes at 0–19, relationship classes at
			// 20–41, the diagram at 42 with its four connectors at 43–46 and seven shapes at
			// 47–53, and the seven rule classes at 54–60. A class left out of this array is not
			// reported to the store. Adding an element, link, shape or rule class therefore means
			// adding an entry here and raising the array length to match.
			Type[] types = new Type[61];
			// ExtendibleElement, CommentConnectableElement and CommentDisconnectableElement are
			// listed here but have no key in the CreateElement map. The store is told about them,
			// yet a CreateElement request for any of the three throws ArgumentException.
			types[0] = typeof(ExtendibleElement);
			types[1] = typeof(SculptureModel);
			types[2] = typeof(Entity);
			types[3] = typeof(Member);
			types[4] = typeof(Comment);
			types[5] = typeof(CustomMethod);
			types[6] = typeof(DefaultMethod);
			types[7] = typeof(Parameter);
			types[8] = typeof(ExternalType);
			types[9] = typeof(DataContract);
			types[10] = typeof(DataMember);
			types[11] = typeof(DataContractEnum);
			types[12] = typeof(EnumNamedValue);
			types[13] = typeof(DataCollection);
			types[14] = typeof(FaultContract);
			types[15] = typeof(Service);
			types[16] = typeof(Operation);
			types[17] = typeof(FaultContractReference);
			types[18] = typeof(CommentConnectableElement);
			types[19] = typeof(CommentDisconnectableElement);
			types[20] = typeof(EntityHasMembers);
			types[21] = typeof(SculptureModelHasComments);
			types[22] = typeof(EntityHasCustomMethods);
			types[23] = typeof(Association);
			types[24] = typeof(SculptureModelHasEntities);
			types[25] = typeof(EntityHasDefaultMethods);
			types[26] = typeof(CustomMethodHasParameters);
			types[27] = typeof(SculptureModelHasExternalTypes);
			types[28] = typeof(SculptureModelHasDataContracts);
			types[29] = typeof(DataContractHasDataMembers);
			types[30] = typeof(SculptureModelHasDataContractEnum);
			types[31] = typeof(DataContractEnumHasEnumNamedValues);
			types[32] = typeof(SculptureModelHasDataCollections);
			types[33] = typeof(SculptureModelHasFaultContracts);
			types[34] = typeof(FaultContractHasDataMembers);
			types[35] = typeof(SculptureModelHasServices);
			types[36] = typeof(ServiceHasOperations);
			types[37] = typeof(OperationHasFaultContractReferences);
			types[38] = typeof(OperationHasParameters);
			types[39] = typeof(EntityServiceDependency);
			types[40] = typeof(EntityDataContractTranslator);
			types[41] = typeof(CommentLink);
			types[42] = typeof(SculptureDiagram);
			types[43] = typeof(AssociationConnector);
			types[44] = typeof(CommentConnector);
			types[45] = typeof(EntityDataContractTranslatorConnector);
			types[46] = typeof(EntityServiceDependencyConnector);
			types[47] = typeof(CommentBoxShape);
			types[48] = typeof(DataCollectionShape);
			types[49] = typeof(EntityShape);
			types[50] = typeof(DataContractShape);
			types[51] = typeof(FaultContractShape);
			types[52] = typeof(DataContractEnumShape);
			types[53] = typeof(ServiceShape);
			// These seven rule types are exactly the ones EnableDiagramRules and
			// DisableDiagramRules toggle, so a new rule has to be added to this array and to both
			// helpers.
			types[54] = typeof(FixUpDiagram);
			types[55] = typeof(ConnectorRolePlayerChanged);
			types[56] = typeof(CompartmentItemAddRule);
			types[57] = typeof(CompartmentItemDeleteRule);
			types[58] = typeof(CompartmentItemRolePlayerChangeRule);
			types[59] = typeof(CompartmentItemRolePlayerPositionChangeRule);
			types[60] = typeof(CompartmentItemChangeRule);
			return types;
		}
		/// <summary>
		/// GetGeneratedDomainProperties
		/// </summary>
		/// <returns>Returns an array of DomainMemberInfo containing the generated Domain Model Properties</returns>
		protected sealed override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry ties together a declaring class, the property's name, its property id
			// field and a one-element array naming its value handler type. The count of 11 comes
			// out as 2 (Name and ExternProps on ExtendibleElement) + 2 (MoldReferences and
			// MoldXMLStore on SculptureModel) + 1 (Text on Comment) + 6 (Name and ExternProps on
			// each of three relationships).
			DomainMemberInfo[] properties = new DomainMemberInfo[11];
			properties[0] = new DomainMemberInfo(typeof(ExtendibleElement), "Name", global::Norderio.Sculpture.ExtendibleElement.NameDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.ExtendibleElement.NamePropertyHandler)});
			properties[1] = new DomainMemberInfo(typeof(ExtendibleElement), "ExternProps", global::Norderio.Sculpture.ExtendibleElement.ExternPropsDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.ExtendibleElement.ExternPropsPropertyHandler)});
			properties[2] = new DomainMemberInfo(typeof(SculptureModel), "MoldReferences", global::Norderio.Sculpture.SculptureModel.MoldReferencesDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.SculptureModel.MoldReferencesPropertyHandler)});
			properties[3] = new DomainMemberInfo(typeof(SculptureModel), "MoldXMLStore", global::Norderio.Sculpture.SculptureModel.MoldXMLStoreDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.SculptureModel.MoldXMLStorePropertyHandler)});
			properties[4] = new DomainMemberInfo(typeof(Comment), "Text", global::Norderio.Sculpture.Comment.TextDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.Comment.TextPropertyHandler)});
			// Association, EntityServiceDependency and EntityDataContractTranslator each register
			// their own Name and ExternProps, with their own id fields and handler types, separate
			// from the ExtendibleElement pair at slots 0 and 1.
			properties[5] = new DomainMemberInfo(typeof(Association), "Name", global::Norderio.Sculpture.Association.NameDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.Association.NamePropertyHandler)});
			properties[6] = new DomainMemberInfo(typeof(Association), "ExternProps", global::Norderio.Sculpture.Association.ExternPropsDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.Association.ExternPropsPropertyHandler)});
			properties[7] = new DomainMemberInfo(typeof(EntityServiceDependency), "Name", global::Norderio.Sculpture.EntityServiceDependency.NameDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.EntityServiceDependency.NamePropertyHandler)});
			properties[8] = new DomainMemberInfo(typeof(EntityServiceDependency), "ExternProps", global::Norderio.Sculpture.EntityServiceDependency.ExternPropsDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.EntityServiceDependency.ExternPropsPropertyHandler)});
			properties[9] = new DomainMemberInfo(typeof(EntityDataContractTranslator), "Name", global::Norderio.Sculpture.EntityDataContractTranslator.NameDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.EntityDataContractTranslator.NamePropertyHandler)});
			properties[10] = new DomainMemberInfo(typeof(EntityDataContractTranslator), "ExternProps", global::Norderio.Sculpture.EntityDataContractTranslator.ExternPropsDomainPropertyId, new Type[] {typeof(global::Norderio.Sculpture.EntityDataContractTranslator.ExternPropsPropertyHandler)});
			return properties;
		}
		/// <summary>
		/// GetGeneratedDomainRoles
		/// </summary>
		/// <returns>Returns an array of DomainRolePlayerInfo containing the generated Domain Model Roles</returns>
		protected sealed override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Each of the 22 relationship classes contributes two consecutive entries, one per
			// role, so the 44 slots are exactly 22 × 2. The relationships appear in the same order
			// as types 20–41 and the CreateElementLink map. Each entry pairs the relationship
			// type, the role name string and that role's id field.
			DomainRolePlayerInfo[] roles = new DomainRolePlayerInfo[44];
			roles[0] = new DomainRolePlayerInfo(typeof(EntityHasMembers), "Entity", global::Norderio.Sculpture.EntityHasMembers.EntityDomainRoleId);
			roles[1] = new DomainRolePlayerInfo(typeof(EntityHasMembers), "Attribute", global::Norderio.Sculpture.EntityHasMembers.AttributeDomainRoleId);
			roles[2] = new DomainRolePlayerInfo(typeof(SculptureModelHasComments), "SculptureModel", global::Norderio.Sculpture.SculptureModelHasComments.SculptureModelDomainRoleId);
			roles[3] = new DomainRolePlayerInfo(typeof(SculptureModelHasComments), "Comment", global::Norderio.Sculpture.SculptureModelHasComments.CommentDomainRoleId);
			roles[4] = new DomainRolePlayerInfo(typeof(EntityHasCustomMethods), "Entity", global::Norderio.Sculpture.EntityHasCustomMethods.EntityDomainRoleId);
			roles[5] = new DomainRolePlayerInfo(typeof(EntityHasCustomMethods), "CustomMethod", global::Norderio.Sculpture.EntityHasCustomMethods.CustomMethodDomainRoleId);
			// Both roles of Association are played by Entity, under the names SourceEntity and
			// TargetEntity, so one Entity can be linked to another Entity.
			roles[6] = new DomainRolePlayerInfo(typeof(Association), "SourceEntity", global::Norderio.Sculpture.Association.SourceEntityDomainRoleId);
			roles[7] = new DomainRolePlayerInfo(typeof(Association), "TargetEntity", global::Norderio.Sculpture.Association.TargetEntityDomainRoleId);
			roles[8] = new DomainRolePlayerInfo(typeof(SculptureModelHasEntities), "SculptureModel", global::Norderio.Sculpture.SculptureModelHasEntities.SculptureModelDomainRoleId);
			roles[9] = new DomainRolePlayerInfo(typeof(SculptureModelHasEntities), "Entity", global::Norderio.Sculpture.SculptureModelHasEntities.EntityDomainRoleId);
			roles[10] = new DomainRolePlayerInfo(typeof(EntityHasDefaultMethods), "Entity", global::Norderio.Sculpture.EntityHasDefaultMethods.EntityDomainRoleId);
			roles[11] = new DomainRolePlayerInfo(typeof(EntityHasDefaultMethods), "DefaultMethod", global::Norderio.Sculpture.EntityHasDefaultMethods.DefaultMethodDomainRoleId);
			roles[12] = new DomainRolePlayerInfo(typeof(CustomMethodHasParameters), "CustomMethod", global::Norderio.Sculpture.CustomMethodHasParameters.CustomMethodDomainRoleId);
			roles[13] = new DomainRolePlayerInfo(typeof(CustomMethodHasParameters), "Parameter", global::Norderio.Sculpture.CustomMethodHasParameters.ParameterDomainRoleId);
			roles[14] = new DomainRolePlayerInfo(typeof(SculptureModelHasExternalTypes), "SculptureModel", global::Norderio.Sculpture.SculptureModelHasExternalTypes.SculptureModelDomainRoleId);
			roles[15] = new DomainRolePlayerInfo(typeof(SculptureModelHasExternalTypes), "ExternalType", global::Norderio.Sculpture.SculptureModelHasExternalTypes.ExternalTypeDomainRoleId);
			roles[16] = new DomainRolePlayerInfo(typeof(SculptureModelHasDataContracts), "SculptureModel", global::Norderio.Sculpture.SculptureModelHasDataContracts.SculptureModelDomainRoleId);
			roles[17] = new DomainRolePlayerInfo(typeof(SculptureModelHasDataContracts), "DataContract", global::Norderio.Sculpture.SculptureModelHasDataContracts.DataContractDomainRoleId);
			roles[18] = new DomainRolePlayerInfo(typeof(DataContractHasDataMembers), "DataContract", global::Norderio.Sculpture.DataContractHasDataMembers.DataContractDomainRoleId);
			roles[19] = new DomainRolePlayerInfo(typeof(DataContractHasDataMembers), "DataMember", global::Norderio.Sculpture.DataContractHasDataMembers.DataMemberDomainRoleId);
			roles[20] = new DomainRolePlayerInfo(typeof(SculptureModelHasDataContractEnum), "SculptureModel", global::Norderio.Sculpture.SculptureModelHasDataContractEnum.SculptureModelDomainRoleId);
			roles[21] = new DomainRolePlayerInfo(typeof(SculptureModelHasDataContractEnum), "DataContractEnum", global::Norderio.Sculpture.SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId);
			roles[22] = new DomainRolePlayerInfo(typeof(DataContractEnumHasEnumNamedValues), "DataContractEnum", global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId);
			roles[23] = new DomainRolePlayerInfo(typeof(DataContractEnumHasEnumNamedValues), "EnumNamedValue", global::Norderio.Sculpture.DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId);
			roles[24] = new DomainRolePlayerInfo(typeof(SculptureModelHasDataCollections), "SculptureModel", global::Norderio.Sculpture.SculptureModelHasDataCollections.SculptureModelDomainRoleId);
			roles[25] = new DomainRolePlayerInfo(typeof(SculptureModelHasDataCollections), "DataCollection", global::Norderio.Sculpture.SculptureModelHasDataCollections.DataCollectionDomainRoleId);
			roles[26] = new DomainRolePlayerInfo(typeof(SculptureModelHasFaultContracts), "SculptureModel", global::Norderio.Sculpture.SculptureModelHasFaultContracts.SculptureModelDomainRoleId);
			roles[27] = new DomainRolePlayerInfo(typeof(SculptureModelHasFaultContracts), "FaultContract", global::Norderio.Sculpture.SculptureModelHasFaultContracts.FaultContractDomainRoleId);
			roles[28] = new DomainRolePlayerInfo(typeof(FaultContractHasDataMembers), "FaultContract", global::Norderio.Sculpture.FaultContractHasDataMembers.FaultContractDomainRoleId);
			roles[29] = new DomainRolePlayerInfo(typeof(FaultContractHasDataMembers), "DataMember", global::Norderio.Sculpture.FaultContractHasDataMembers.DataMemberDomainRoleId);
			roles[30] = new DomainRolePlayerInfo(typeof(SculptureModelHasServices), "SculptureModel", global::Norderio.Sculpture.SculptureModelHasServices.SculptureModelDomainRoleId);
			roles[31] = new DomainRolePlayerInfo(typeof(SculptureModelHasServices), "Service", global::Norderio.Sculpture.SculptureModelHasServices.ServiceDomainRoleId);
			roles[32] = new DomainRolePlayerInfo(typeof(ServiceHasOperations), "Service", global::Norderio.Sculpture.ServiceHasOperations.ServiceDomainRoleId);
			roles[33] = new DomainRolePlayerInfo(typeof(ServiceHasOperations), "Operation", global::Norderio.Sculpture.ServiceHasOperations.OperationDomainRoleId);
			roles[34] = new DomainRolePlayerInfo(typeof(OperationHasFaultContractReferences), "Operation", global::Norderio.Sculpture.OperationHasFaultContractReferences.OperationDomainRoleId);
			roles[35] = new DomainRolePlayerInfo(typeof(OperationHasFaultContractReferences), "FaultContractReference", global::Norderio.Sculpture.OperationHasFaultContractReferences.FaultContractReferenceDomainRoleId);
			roles[36] = new DomainRolePlayerInfo(typeof(OperationHasParameters), "Operation", global::Norderio.Sculpture.OperationHasParameters.OperationDomainRoleId);
			// The second role of OperationHasParameters is named DataMember and uses
			// DataMemberDomainRoleId. Unlike CustomMethodHasParameters, whose second role is
			// Parameter, this link's far end is registered under the DataMember role name.
			roles[37] = new DomainRolePlayerInfo(typeof(OperationHasParameters), "DataMember", global::Norderio.Sculpture.OperationHasParameters.DataMemberDomainRoleId);
			roles[38] = new DomainRolePlayerInfo(typeof(EntityServiceDependency), "Service", global::Norderio.Sculpture.EntityServiceDependency.ServiceDomainRoleId);
			roles[39] = new DomainRolePlayerInfo(typeof(EntityServiceDependency), "Entity", global::Norderio.Sculpture.EntityServiceDependency.EntityDomainRoleId);
			roles[40] = new DomainRolePlayerInfo(typeof(EntityDataContractTranslator), "DataContract", global::Norderio.Sculpture.EntityDataContractTranslator.DataContractDomainRoleId);
			roles[41] = new DomainRolePlayerInfo(typeof(EntityDataContractTranslator), "Entity", global::Norderio.Sculpture.EntityDataContractTranslator.EntityDomainRoleId);
			roles[42] = new DomainRolePlayerInfo(typeof(CommentLink), "Comment", global::Norderio.Sculpture.CommentLink.CommentDomainRoleId);
			roles[43] = new DomainRolePlayerInfo(typeof(CommentLink), "CommentConnectableElement", global::Norderio.Sculpture.CommentLink.CommentConnectableElementDomainRoleId);
			return roles;
		}
		#endregion
		#region Factory methods

		/// <summary>
		/// Creates an element of specified type
		/// </summary>
		/// <param name="partition">Partition where element is to be created.</param>
		/// <param name="elementType">MetaClass for the element to be created.</param>
		/// <param name="propertyAssignments">Property assignments for the new element.</param>
		/// <returns>Created ModelElement</returns>
		public sealed override ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
		{
			// Only elementType is checked here; partition and propertyAssignments are handed to
			// the element constructor without any test in this method.
			if (elementType == null)
				throw new ArgumentNullException("elementType");

			// The map is filled once, on the first call that finds the static field null, and
			// every later call from any instance reuses it.
			if (createElementMap == null)
			{
				// A capacity of 32 holds the 29 entries added below without resizing.
				createElementMap = new Dictionary<Type, int>(32);
			// Keys are exact Type objects, so a subclass that is not listed is not found even when
			// its base class is. Each value must equal the case label in the switch that
			// constructs that same type.
			createElementMap.Add(typeof(SculptureModel), 0);
			createElementMap.Add(typeof(Entity), 1);
			createElementMap.Add(typeof(Member), 2);
			createElementMap.Add(typeof(Comment), 3);
			createElementMap.Add(typeof(CustomMethod), 4);
			createElementMap.Add(typeof(DefaultMethod), 5);
			createElementMap.Add(typeof(Parameter), 6);
			createElementMap.Add(typeof(ExternalType), 7);
			createElementMap.Add(typeof(DataContract), 8);
			createElementMap.Add(typeof(DataMember), 9);
			createElementMap.Add(typeof(DataContractEnum), 10);
			createElementMap.Add(typeof(EnumNamedValue), 11);
			createElementMap.Add(typeof(DataCollection), 12);
			createElementMap.Add(typeof(FaultContract), 13);
			createElementMap.Add(typeof(Service), 14);
			createElementMap.Add(typeof(Operation), 15);
			createElementMap.Add(typeof(FaultContractReference), 16);
			createElementMap.Add(typeof(SculptureDiagram), 17);
			createElementMap.Add(typeof(AssociationConnector), 18);
			createElementMap.Add(typeof(CommentConnector), 19);
			createElementMap.Add(typeof(EntityDataContractTranslatorConnector), 20);
			createElementMap.Add(typeof(EntityServiceDependencyConnector), 21);
			createElementMap.Add(typeof(CommentBoxShape), 22);
			createElementMap.Add(typeof(DataCollectionShape), 23);
			createElementMap.Add(typeof(EntityShape), 24);
			createElementMap.Add(typeof(DataContractShape), 25);
			createElementMap.Add(typeof(FaultContractShape), 26);
			createElementMap.Add(typeof(DataContractEnumShape), 27);
			createElementMap.Add(typeof(ServiceShape), 28);
			}

			// As a worked example, typeof(EntityShape) yields index 24. The switch then returns
			// new EntityShape(partition, propertyAssignments).
			int index;
			// For an unknown type, the ArgumentException message comes from the
			// UnrecognizedElementType resource string, formatted with the current culture and the
			// type's simple Name. Reading that string also initialises SingletonResourceManager if
			// it has not been read yet.
			if (!createElementMap.TryGetValue(elementType, out index))
				throw new System.ArgumentException(String.Format(CultureInfo.CurrentCulture, SingletonResourceManager.GetString("UnrecognizedElementType"), elementType.Name) , "elementType");

			// The switch has one case for each index 0–28 held in the map, and each case
			// constructs the type its map key names.
			switch(index)
			{
				case 0: // SculptureModel
					return new SculptureModel(partition, propertyAssignments);
				case 1: // Entity
					return new Entity(partition, propertyAssignments);
				case 2: // Member
					return new Member(partition, propertyAssignments);
				case 3: // Comment
					return new Comment(partition, propertyAssignments);
				case 4: // CustomMethod
					return new CustomMethod(partition, propertyAssignments);
				case 5: // DefaultMethod
					return new DefaultMethod(partition, propertyAssignments);
				case 6: // Parameter
					return new Parameter(partition, propertyAssignments);
				case 7: // ExternalType
					return new ExternalType(partition, propertyAssignments);
				case 8: // DataContract
					return new DataContract(partition, propertyAssignments);
				case 9: // DataMember
					return new DataMember(partition, propertyAssignments);
				case 10: // DataContractEnum
					return new DataContractEnum(partition, propertyAssignments);
				case 11: // EnumNamedValue
					return new EnumNamedValue(partition, propertyAssignments);
				case 12: // DataCollection
					return new DataCollection(partition, propertyAssignments);
				case 13: // FaultContract
					return new FaultContract(partition, propertyAssignments);
				case 14: // Service
					return new Service(partition, propertyAssignments);
				case 15: // Operation
					return new Operation(partition, propertyAssignments);
				case 16: // FaultContractReference
					return new FaultContractReference(partition, propertyAssignments);
				case 17: // SculptureDiagram
					return new SculptureDiagram(partition, propertyAssignments);
				case 18: // AssociationConnector
					return new AssociationConnector(partition, propertyAssignments);
				case 19: // CommentConnector
					return new CommentConnector(partition, propertyAssignments);
				case 20: // EntityDataContractTranslatorConnector
					return new EntityDataContractTranslatorConnector(partition, propertyAssignments);
				case 21: // EntityServiceDependencyConnector
					return new EntityServiceDependencyConnector(partition, propertyAssignments);
				case 22: // CommentBoxShape
					return new CommentBoxShape(partition, propertyAssignments);
				case 23: // DataCollectionShape
					return new DataCollectionShape(partition, propertyAssignments);
				case 24: // EntityShape
					return new EntityShape(partition, propertyAssignments);
				case 25: // DataContractShape
					return new DataContractShape(partition, propertyAssignments);
				case 26: // FaultContractShape
					return new FaultContractShape(partition, propertyAssignments);
				case 27: // DataContractEnumShape
					return new DataContractEnumShape(partition, propertyAssignments);
				case 28: // ServiceShape
					return new ServiceShape(partition, propertyAssignments);
			}
			// This is reached only if the map holds an index with no matching case, so it returns
			// null rather than throwing when the map and the switch fall out of step.
			return null;
		}

		/// <summary>
		/// Static and shared by all instances and stores; null until the first CreateElement call
		/// fills it.
		/// </summary>
		private static Dictionary<Type, int> createElementMap;

		/// <summary>
		/// Creates an element link of specified type
		/// </summary>
		/// <param name="partition">Partition where element is to be created.</param>
		/// <param name="elementLinkType">MetaClass for the element to be created.</param>
		/// <param name="propertyAssignments">Property assignments for the new element.</param>
		/// <param name="roleAssignments">Role assignments for the new link.</param>
		/// <returns>Created ElementLink</returns>
		public sealed override ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			// Both the link type and the role assignments are required. Partition and
			// propertyAssignments are passed on to the link constructor without a check here.
			if (elementLinkType == null)
				throw new ArgumentNullException("elementLinkType");
			if (roleAssignments == null)
				throw new ArgumentNullException("roleAssignments");
			// Filled once on the first call, like createElementMap, then reused by every later
			// call and instance.
			if (createElementLinkMap == null)
			{
				// A capacity of 22 equals the number of entries added below.
				createElementLinkMap = new Dictionary<Type, int>(22);
			// These 22 keys are the relationship classes at slots 20–41 of
			// GetGeneratedDomainModelTypes, in the same order. Each value must match its case
			// label in the switch below.
			createElementLinkMap.Add(typeof(EntityHasMembers), 0);
			createElementLinkMap.Add(typeof(SculptureModelHasComments), 1);
			createElementLinkMap.Add(typeof(EntityHasCustomMethods), 2);
			createElementLinkMap.Add(typeof(Association), 3);
			createElementLinkMap.Add(typeof(SculptureModelHasEntities), 4);
			createElementLinkMap.Add(typeof(EntityHasDefaultMethods), 5);
			createElementLinkMap.Add(typeof(CustomMethodHasParameters), 6);
			createElementLinkMap.Add(typeof(SculptureModelHasExternalTypes), 7);
			createElementLinkMap.Add(typeof(SculptureModelHasDataContracts), 8);
			createElementLinkMap.Add(typeof(DataContractHasDataMembers), 9);
			createElementLinkMap.Add(typeof(SculptureModelHasDataContractEnum), 10);
			createElementLinkMap.Add(typeof(DataContractEnumHasEnumNamedValues), 11);
			createElementLinkMap.Add(typeof(SculptureModelHasDataCollections), 12);
			createElementLinkMap.Add(typeof(SculptureModelHasFaultContracts), 13);
			createElementLinkMap.Add(typeof(FaultContractHasDataMembers), 14);
			createElementLinkMap.Add(typeof(SculptureModelHasServices), 15);
			createElementLinkMap.Add(typeof(ServiceHasOperations), 16);
			createElementLinkMap.Add(typeof(OperationHasFaultContractReferences), 17);
			createElementLinkMap.Add(typeof(OperationHasParameters), 18);
			createElementLinkMap.Add(typeof(EntityServiceDependency), 19);
			createElementLinkMap.Add(typeof(EntityDataContractTranslator), 20);
			createElementLinkMap.Add(typeof(CommentLink), 21);
			}

			// For example, typeof(CommentLink) maps to 21. The switch then builds a CommentLink
			// from the partition, the role assignments that name its Comment and
			// CommentConnectableElement ends, and the property assignments.
			int index;
			// An unknown link type throws ArgumentException, with the UnrecognizedElementLinkType
			// resource string formatted around the type's simple Name.
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index))
				throw new System.ArgumentException(String.Format(CultureInfo.CurrentCulture, SingletonResourceManager.GetString("UnrecognizedElementLinkType"), elementLinkType.Name), "elementLinkType");

			// Each index 0–21 held in the map has a case, and every case passes roleAssignments
			// before propertyAssignments to the link constructor.
			switch(index)
			{
				case 0: // EntityHasMembers
					return new EntityHasMembers(partition, roleAssignments, propertyAssignments);
				case 1: // SculptureModelHasComments
					return new SculptureModelHasComments(partition, roleAssignments, propertyAssignments);
				case 2: // EntityHasCustomMethods
					return new EntityHasCustomMethods(partition, roleAssignments, propertyAssignments);
				case 3: // Association
					return new Association(partition, roleAssignments, propertyAssignments);
				case 4: // SculptureModelHasEntities
					return new SculptureModelHasEntities(partition, roleAssignments, propertyAssignments);
				case 5: // EntityHasDefaultMethods
					return new EntityHasDefaultMethods(partition, roleAssignments, propertyAssignments);
				case 6: // CustomMethodHasParameters
					return new CustomMethodHasParameters(partition, roleAssignments, propertyAssignments);
				case 7: // SculptureModelHasExternalTypes
					return new SculptureModelHasExternalTypes(partition, roleAssignments, propertyAssignments);
				case 8: // SculptureModelHasDataContracts
					return new SculptureModelHasDataContracts(partition, roleAssignments, propertyAssignments);
				case 9: // DataContractHasDataMembers
					return new DataContractHasDataMembers(partition, roleAssignments, propertyAssignments);
				case 10: // SculptureModelHasDataContractEnum
					return new SculptureModelHasDataContractEnum(partition, roleAssignments, propertyAssignments);
				case 11: // DataContractEnumHasEnumNamedValues
					return new DataContractEnumHasEnumNamedValues(partition, roleAssignments, propertyAssignments);
				case 12: // SculptureModelHasDataCollections
					return new SculptureModelHasDataCollections(partition, roleAssignments, propertyAssignments);
				case 13: // SculptureModelHasFaultContracts
					return new SculptureModelHasFaultContracts(partition, roleAssignments, propertyAssignments);
				case 14: // FaultContractHasDataMembers
					return new FaultContractHasDataMembers(partition, roleAssignments, propertyAssignments);
				case 15: // SculptureModelHasServices
					return new SculptureModelHasServices(partition, roleAssignments, propertyAssignments);
				case 16: // ServiceHasOperations
					return new ServiceHasOperations(partition, roleAssignments, propertyAssignments);
				case 17: // OperationHasFaultContractReferences
					return new OperationHasFaultContractReferences(partition, roleAssignments, propertyAssignments);
				case 18: // OperationHasParameters
					return new OperationHasParameters(partition, roleAssignments, propertyAssignments);
				case 19: // EntityServiceDependency
					return new EntityServiceDependency(partition, roleAssignments, propertyAssignments);
				case 20: // EntityDataContractTranslator
					return new EntityDataContractTranslator(partition, roleAssignments, propertyAssignments);
				case 21: // CommentLink
					return new CommentLink(partition, roleAssignments, propertyAssignments);
			}
			// This is reached only if the link map and the switch disagree about an index; the
			// method then returns null instead of throwing.
			return null;
		}

		/// <summary>
		/// Static backing map for CreateElementLink, null until the first link is created through
		/// this method.
		/// </summary>
		private static Dictionary<Type, int> createElementLinkMap;
		#endregion
		#endregion

		#region Resource manager related

		/// <summary>
		/// ResourceManager associated with this Domain model.
		/// </summary>
		public override ResourceManager ResourceManager
		{
			// The instance property returns the static singleton, so instance code and static
			// callers such as the factory error paths read from one ResourceManager.
			[DebuggerStepThrough]
			get { return SingletonResourceManager; }
		}

		/// <summary>
		/// This is similar to ResourceManager, but is used from places
		/// where it's not easy to cache an instance of this domain model.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "static property mirrors instance property")]
		public static ResourceManager SingletonResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				// Created on first read from ResourceBaseName in the assembly that defines
				// SculptureDomainModel; every later read returns the cached object.
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager(ResourceBaseName, typeof(SculptureDomainModel).Assembly);
				}
				return resourceManager;
			}
		}
		/// <summary>
		/// Stays null until SingletonResourceManager is first read, which happens on the first
		/// ResourceManager access or the first unknown-type error.
		/// </summary>
		private static ResourceManager resourceManager;

		/// <summary>
		/// Resource base name
		/// </summary>
		public const string ResourceBaseName = "Norderio.Sculpture.GeneratedCode.DomainModelResx";

		#endregion

		#region GetClosureFilter
		/// <summary>
		/// Gets the closure filter to be used for a given closure type.
		/// </summary>
		/// <param name="type">The type of the closure.</param>
		/// <param name="rootElements">The original root elements.</param>
		/// <returns>The filter for the specified <paramref name = "type"/>.</returns>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
		{
			// Copy and delete closures get this domain's cached chained filters, and for those two
			// types rootElements is not used. Any other closure type is handed to the base
			// DomainModel together with rootElements.
			switch (type)
			{
				case ClosureType.CopyClosure:
					return CopyClosure;
				case ClosureType.DeleteClosure:
					return DeleteClosure;
			}
			return base.GetClosureFilter(type, rootElements);
		}
		private static IElementVisitorFilter CopyClosure
		{
			get
			{
				// Built once on first access; the same filter object is then returned for every
				// copy closure request, whatever the roots.
				if (copyClosure == null)
				{
					// The chain combines the domain's own SculptureCopyClosure with the
					// CoreDesignSurfaceCopyClosure from the diagram library. Both filters
					// therefore take part in deciding which related elements go along with a copy.
					ChainingElementVisitorFilter copyFilter = new ChainingElementVisitorFilter();
					copyFilter.AddFilter(new SculptureCopyClosure());
					copyFilter.AddFilter(new CoreDesignSurfaceCopyClosure());
					copyClosure = copyFilter;
				}
				return copyClosure;
			}
		}
		private static IElementVisitorFilter DeleteClosure
		{
			get
			{
				// Built lazily like the copy filter and then shared for every delete closure
				// request.
				if (removeClosure == null)
				{
					// The chain combines SculptureDeleteClosure with
					// CoreDesignSurfaceDeleteClosure, so both the domain's and the design
					// surface's delete rules take part in a delete.
					ChainingElementVisitorFilter removeFilter = new ChainingElementVisitorFilter();
					removeFilter.AddFilter(new SculptureDeleteClosure());
					removeFilter.AddFilter(new CoreDesignSurfaceDeleteClosure());
					removeClosure = removeFilter;
				}
				return removeClosure;
			}
		}
		/// <summary>
		/// Both cached filters are static, so every instance and every store that asks for a copy
		/// or delete closure gets the same objects.
		/// </summary>
		private static IElementVisitorFilter copyClosure;
		private static IElementVisitorFilter removeClosure;
		#endregion

		#region Rule Helpers
		/// <summary>
		/// Enable Diagram Rules
		/// </summary>
		/// <remarks>Generated by DslModeling; not intended to be called directly by user code.</remarks>
		public static void EnableDiagramRules(Store store)
		{
			// A store is required, and the rules are enabled only in that store's RuleManager;
			// other stores are unaffected.
			if (store == null)
				throw new ArgumentNullException("store");
			RuleManager ruleManager = store.RuleManager;
			// These are the seven rule types at slots 54–60 of GetGeneratedDomainModelTypes,
			// enabled one by one in the same order.
			ruleManager.EnableRule(typeof(FixUpDiagram));
			ruleManager.EnableRule(typeof(ConnectorRolePlayerChanged));
			ruleManager.EnableRule(typeof(CompartmentItemAddRule));
			ruleManager.EnableRule(typeof(CompartmentItemDeleteRule));
			ruleManager.EnableRule(typeof(CompartmentItemRolePlayerChangeRule));
			ruleManager.EnableRule(typeof(CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.EnableRule(typeof(CompartmentItemChangeRule));
		}
		/// <summary>
		/// Disable Diagram Rules
		/// </summary>
		/// <remarks>Generated by DslModeling; not intended to be called directly by user code.</remarks>
		public static void DisableDiagramRules(Store store)
		{
			// Like EnableDiagramRules, this needs a non-null store and acts on that store's
			// RuleManager alone.
			if (store == null)
				throw new ArgumentNullException("store");
			RuleManager ruleManager = store.RuleManager;
			// This disables the same seven rule types as EnableDiagramRules, in the same order.
			// Keeping the two lists identical ensures that no rule is left in a different state
			// after a disable and enable pair.
			ruleManager.DisableRule(typeof(FixUpDiagram));
			ruleManager.DisableRule(typeof(ConnectorRolePlayerChanged));
			ruleManager.DisableRule(typeof(CompartmentItemAddRule));
			ruleManager.DisableRule(typeof(CompartmentItemDeleteRule));
			ruleManager.DisableRule(typeof(CompartmentItemRolePlayerChangeRule));
			ruleManager.DisableRule(typeof(CompartmentItemRolePlayerPositionChangeRule));
			ruleManager.DisableRule(typeof(CompartmentItemChangeRule));
		}
		#endregion
	}
	#endregion
}
