using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;

using System.Runtime.Versioning;

using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	
	/// <summary>
	/// Serializer class for relationship ServiceHasOperations.
	/// </summary>
	public class ServiceHasOperationsSerializer : DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Cache for storing domain classes derived from ServiceHasOperations by serialized name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		
		/// <summary>
		/// Cache for storing domain classes derived from ServiceHasOperations by moniker name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		
		/// <summary>
		/// Creates a new instance of this class.
		/// </summary>
		public ServiceHasOperationsSerializer()
			: base()
		{
		}
		
		#region Element serialization

		/// <summary>
		/// <see cref="DomainXmlSerializer.XmlTagName"/>
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "serviceHasOperations"; }
		}

		/// <summary>
		/// <see cref="DomainXmlSerializer.MonikerTagName"/>
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// <see cref="DomainXmlSerializer.MonikerAttributeName"/>
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Relationship method: Read.
		/// </summary>
		[ResourceExposure(ResourceScope.None)]
#if ! AllowMultipleInheritance
		[ResourceConsumption(ResourceScope.None)]
#endif
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Only read child elements if no errors occurred during read of attributes

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Skip to first child
					SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);

	                while (!serializationContext.Result.Failed &&
	                       !reader.EOF &&
	                       reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed &&
						    !reader.EOF &&
						    reader.NodeType == XmlNodeType.Element)
						{
							// Unexpected XML element
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ServiceHasOperations");
				}
			}

			// Move reader past this XML element
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the Operation role player element; reports a dangling relationship if none can be read.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			ModelElement rolePlayer = null;
				DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(Operation.DomainClassId);
				Debug.Assert(childSerializer != null, "Cannot find serializer for Operation!");

            while (!serializationContext.Result.Failed &&
                   !reader.EOF &&
                   reader.NodeType == XmlNodeType.Element)
			{
				// Try to create an instance of the specific derived role player or default rolePlayer
				rolePlayer = childSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (rolePlayer != null)
				{
					DomainRoleInfo.SetRolePlayer(element as ElementLink, ServiceHasOperations.OperationDomainRoleId, rolePlayer);
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
                    Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, rolePlayer, reader);
					break;
				}

				// Unexpected XML element
				SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			if (rolePlayer == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "ServiceHasOperations");
				return;
			}
		}

		/// <summary>
		/// Reads all properties which have been marked as attributes
		/// from the specified XML reader.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Reads all child elements from the specified XML element.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// <see cref="DomainXmlSerializer.TryCreateInstance"/>
		/// </summary>
		[ResourceExposure(ResourceScope.None)]
		[ResourceConsumption(ResourceScope.None)]
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}


		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.TryCreateDerivedInstance"/>
		/// </summary>
		[ResourceExposure(ResourceScope.None)]
		[ResourceConsumption(ResourceScope.None)]
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;			
		}

		/// <summary>
		/// Internal helper method for implementation of <see cref="TryCreateInstance"/> and <see cref="TryCreateDerivedInstance"/>.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
            if (!serializationContext.Result.Failed &&
                !reader.EOF &&
                reader.NodeType == XmlNodeType.Element)
            {

                // Can this serializer create an instance of this XML element?
                string localName = reader.LocalName;
                if (!derivedTypesOnly && string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = CreateInstance(serializationContext, reader, partition);
                }
                else
                {
                    // Try to find a derived class which has an overriden name
                    if (derivedClasses == null)
                        ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                    Debug.Assert(derivedClasses != null);

                    DomainClassInfo derivedClass = null;
                    if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
                    {
                        ServiceHasOperationsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ServiceHasOperationsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                        element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                    }
                }
            }
			return element;
		}

		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.CreateInstance"/>
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new ServiceHasOperations(partition, RoleAssignment.CreatePlaceholderRoleAssignment(
				global::Norderio.Sculpture.ServiceHasOperations.ServiceDomainRoleId), RoleAssignment.CreatePlaceholderRoleAssignment(
				global::Norderio.Sculpture.ServiceHasOperations.OperationDomainRoleId));
		}

		/// <summary>
		/// Helper method for constructing a lookup table for DomainClasses derived from ServiceHasOperations.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo DomainClassInfo = domainDataDirectory.GetDomainClass(ServiceHasOperations.DomainClassId);
			Debug.Assert(DomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			IEnumerable<DomainClassInfo> derivedDomainClasses = DomainClassInfo.AllDescendants;
			if (derivedDomainClasses != null)
			{
				foreach(DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					Type implementationClass = derivedDomainClass.ImplementationClass;
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Moniker serialization
		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.TryCreateMonikerInstance"/>
		/// </summary>
		[ResourceExposure(ResourceScope.None)]
		[ResourceConsumption(ResourceScope.None)]
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");

			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			Moniker element = null;
            if (!serializationContext.Result.Failed &&
                !reader.EOF &&
                reader.NodeType == XmlNodeType.Element)
            {

                string localName = reader.LocalName;
                if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                {
                    element = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
                else
                {
                    // Try to find a derived class which overrides moniker tag name
                    if (derivedClassMonikers == null)
                        ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                    Debug.Assert(derivedClassMonikers != null);

                    DomainClassInfo derivedClass = null;
                    if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
                    {
                        ServiceHasOperationsSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ServiceHasOperationsSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                        element = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                }
            }
			return element;
		}

		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.CreateMonikerInstance"/>
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// ServiceHasOperations cannot be monikerized.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Helper method for constructing a lookup table for DomainClasses which override the moniker tag name.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo DomainClassInfo = domainDataDirectory.GetDomainClass(ServiceHasOperations.DomainClassId);
			Debug.Assert(DomainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			IEnumerable<DomainClassInfo> derivedDomainClasses = DomainClassInfo.AllDescendants;
			if (derivedDomainClasses != null)
			{
				foreach(DomainClassInfo derivedDomainClass in derivedDomainClasses)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, derivedDomainClass);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes a moniker element with specified attribute values.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">ModelElement instance</param>
		/// <param name="writer">XmlWriter to write to</param>
		/// <param name="sourceRolePlayer">Source rolePlayer</param>
		/// <param name="relSerializer">Relationship serializer</param>
		public override void WriteMoniker(SerializationContext serializationContext,
										  ModelElement element,
		                                  XmlWriter writer,
		                                  ModelElement sourceRolePlayer,
		                                  DomainRelationshipXmlSerializer relSerializer)
		{
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ServiceHasOperations");
		}
		
		#endregion

		#region Relationship serialization
		
		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.Write"/>
		/// </summary>
		[ResourceConsumption(ResourceScope.None)]
		[ResourceExposure(ResourceScope.None)]
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}
			
		/// <summary>
		/// Write all properties that have been marked to write to
		/// the XmlWriter as attributes.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Write all properties that have been marked to write to
		/// the XmlWriter as elements.
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// <see cref="DomainXmlSerializer.CalculateQualifiedName"/>
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			ServiceHasOperations relElement = element as ServiceHasOperations;
			Debug.Assert(relElement != null, "Expecting an instance of ServiceHasOperations!");

			ModelElement rolePlayer = relElement.Service;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.GetMonikerQualifier"/>
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			ServiceHasOperations relElement = element as ServiceHasOperations;
			Debug.Assert(relElement != null, "Expecting an instance of ServiceHasOperations!");

			// Return the qualifier of the Service role player
			ModelElement rolePlayer = relElement.Service;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}
		
		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.SerializesId"/>
		/// </summary>
		public override bool SerializesId
		{
			get { return false; }
		}

		/// <summary>
		/// <see cref="DomainRelationshipXmlSerializer.UsesFullForm"/>
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}

		#endregion
	}
}
