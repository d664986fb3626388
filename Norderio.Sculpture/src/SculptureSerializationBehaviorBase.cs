/*
 * Supplies the table that pairs each domain class id of the model with the XML serializer type
 * that reads and writes it. The table is built once, on the first read of AllSerializers, from 54
 * fixed entries for elements, relationships, shapes, connectors and the diagram, followed by
 * whatever a derived class returns from CustomSerializerTypes. The list sits in a static field, so
 * every instance and every derived type in the AppDomain shares the one table built first.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Abstract so that a concrete subclass provides the instance; the serializer table itself is
	/// static state here, not kept per instance.
	/// </summary>
	public abstract class SculptureSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// Null until the first AllSerializers read and never rebuilt after that, so an override of
		/// CustomSerializerTypes that changes its answer later has no effect on the table.
		/// </summary>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;

		/// <summary>
		/// Protected so that only derived classes can create instances.
		/// </summary>
		protected SculptureSerializationBehaviorBase()
		{
		}
		
        /// <summary>
        /// Use this to define the list of serializer types to use for domain classes in your DSL Package.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        virtual protected ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			[DebuggerStepThrough]
			get
			{
				// Null means no extra serializers: AllSerializers then counts zero custom entries
				// and skips the AddRange. An override returns entries that are appended after the
				// built-in ones.
				return null;
			}
		}

		/// <summary>
		/// This returns a comprehensive collection of all serializer types, including those defined
		/// in the CustomSerializerTypes property.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// The null check makes the build lazy: the list is filled on the first call only,
				// and every later call goes straight to the return with the cached entries.
				if (serializerTypes == null)
				{
					// Read once here and reused below, so the override is called a single time per
					// build.
					ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> customTypes = this.CustomSerializerTypes;
					// A null collection counts as zero. The capacity adds this to the built-in
					// count, e.g. 3 custom entries give 54 + 3 = 57 slots, so the list never has
					// to grow while it is filled.
					int customCount = (customTypes != null ? customTypes.Count : 0);

					// There are 54 serializer types.
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>(54 + customCount);
					// Elements
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ExtendibleElement.DomainClassId, typeof(ExtendibleElementSerializer)));
					// Each entry ties one domain class id to the serializer type used for that
					// class; a class with no entry here has no serializer in this table.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureModel.DomainClassId, typeof(SculptureModelSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Entity.DomainClassId, typeof(EntitySerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Member.DomainClassId, typeof(MemberSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Comment.DomainClassId, typeof(CommentSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CustomMethod.DomainClassId, typeof(CustomMethodSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DefaultMethod.DomainClassId, typeof(DefaultMethodSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Parameter.DomainClassId, typeof(ParameterSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ExternalType.DomainClassId, typeof(ExternalTypeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DataContract.DomainClassId, typeof(DataContractSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DataMember.DomainClassId, typeof(DataMemberSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DataContractEnum.DomainClassId, typeof(DataContractEnumSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EnumNamedValue.DomainClassId, typeof(EnumNamedValueSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DataCollection.DomainClassId, typeof(DataCollectionSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FaultContract.DomainClassId, typeof(FaultContractSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Service.DomainClassId, typeof(ServiceSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Operation.DomainClassId, typeof(OperationSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FaultContractReference.DomainClassId, typeof(FaultContractReferenceSerializer)));
					// Relationships
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentConnectableElement.DomainClassId, typeof(CommentConnectableElementSerializer)));
					// Relationship classes are registered the same way, each keyed by its own
					// domain class id rather than by the ids of the elements it links.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentDisconnectableElement.DomainClassId, typeof(CommentDisconnectableElementSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EntityHasMembers.DomainClassId, typeof(EntityHasMembersSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureModelHasComments.DomainClassId, typeof(SculptureModelHasCommentsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EntityHasCustomMethods.DomainClassId, typeof(EntityHasCustomMethodsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(Association.DomainClassId, typeof(AssociationSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureModelHasEntities.DomainClassId, typeof(SculptureModelHasEntitiesSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EntityHasDefaultMethods.DomainClassId, typeof(EntityHasDefaultMethodsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CustomMethodHasParameters.DomainClassId, typeof(CustomMethodHasParametersSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureModelHasExternalTypes.DomainClassId, typeof(SculptureModelHasExternalTypesSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureModelHasDataContracts.DomainClassId, typeof(SculptureModelHasDataContractsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DataContractHasDataMembers.DomainClassId, typeof(DataContractHasDataMembersSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureModelHasDataContractEnum.DomainClassId, typeof(SculptureModelHasDataContractEnumSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DataContractEnumHasEnumNamedValues.DomainClassId, typeof(DataContractEnumHasEnumNamedValuesSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureModelHasDataCollections.DomainClassId, typeof(SculptureModelHasDataCollectionsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureModelHasFaultContracts.DomainClassId, typeof(SculptureModelHasFaultContractsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FaultContractHasDataMembers.DomainClassId, typeof(FaultContractHasDataMembersSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureModelHasServices.DomainClassId, typeof(SculptureModelHasServicesSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ServiceHasOperations.DomainClassId, typeof(ServiceHasOperationsSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(OperationHasFaultContractReferences.DomainClassId, typeof(OperationHasFaultContractReferencesSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(OperationHasParameters.DomainClassId, typeof(OperationHasParametersSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EntityServiceDependency.DomainClassId, typeof(EntityServiceDependencySerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EntityDataContractTranslator.DomainClassId, typeof(EntityDataContractTranslatorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentLink.DomainClassId, typeof(CommentLinkSerializer)));
					// Shapes
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EntityShape.DomainClassId, typeof(EntityShapeSerializer)));
					// Shape and connector classes go through the same table as the model classes,
					// each under its own domain class id.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentBoxShape.DomainClassId, typeof(CommentBoxShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DataContractShape.DomainClassId, typeof(DataContractShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(FaultContractShape.DomainClassId, typeof(FaultContractShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DataContractEnumShape.DomainClassId, typeof(DataContractEnumShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(DataCollectionShape.DomainClassId, typeof(DataCollectionShapeSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(ServiceShape.DomainClassId, typeof(ServiceShapeSerializer)));
					// Connectors
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(AssociationConnector.DomainClassId, typeof(AssociationConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(CommentConnector.DomainClassId, typeof(CommentConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EntityDataContractTranslatorConnector.DomainClassId, typeof(EntityDataContractTranslatorConnectorSerializer)));
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(EntityServiceDependencyConnector.DomainClassId, typeof(EntityServiceDependencyConnectorSerializer)));
					// The diagram class is the last built-in entry, the 54th, which matches the
					// capacity reserved above.
					serializerTypes.Add(new DomainXmlSerializerDirectoryEntry(SculptureDiagram.DomainClassId, typeof(SculptureDiagramSerializer)));

					// And the custom serializers
					if (customCount > 0)
					{
						// Custom entries go after all built-in ones, so the built-in order stays
						// the same whatever an override returns. The customCount guard also keeps
						// a null collection away from AddRange, which throws on null.
						serializerTypes.AddRange(customTypes);
					}
				}
				// AsReadOnly wraps the cached list without copying, so callers cannot add or
				// remove entries; each call returns a new wrapper over the same list.
				return serializerTypes.AsReadOnly();
			}
		}
	}
}
