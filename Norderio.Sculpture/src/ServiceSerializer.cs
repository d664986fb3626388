#pragma warning disable 1591

namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.Drawing.Design;
	using System.Globalization;
	using System.Xml;
	using System.Xml.XPath;
	using System.Xml.Schema;
	using System.Diagnostics;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;

	/// <summary>
	/// Serializer Service for domain class Service.
	/// </summary>
	public class ServiceSerializer : CommentConnectableElementSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		/// <summary>
		/// ServiceSerializer Constructor.
		/// </summary>
		public ServiceSerializer()
			: base()
		{
		}
		#endregion

		#region XmlTagName and MonikerTagName
		/// <summary>
		/// Returns the name of the xml tag for this domain class when serializing the containing element (usually the root element).
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "service"; }
		}

		/// <summary>
		/// Returns the name of the xml tag for a moniker to an element of this domain class.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "serviceMoniker"; }
		}

		/// <summary>
		/// Returns the name of the xml attribute used to store the Name of a an element of this domain class when serializing the element's moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "name"; }
		}
		#endregion

		#region Read methods
		/// <summary>
		/// Reads XML and initializes the 'element' with the corresponding values from the surrounding xml element hierarchy. Child elements are read by calling ReadElements(...).
		/// </summary>
		/// <remarks>
		/// The implementation of this method uses ReadPropertiesFromAttributes(...) to load properties values from xml attributes and calls ReadElements(...) to deserialize complex properties and child elements.
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Domain class instance to be initialized.</param>
		/// <param name="reader">Xml reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// NOTE: normally, this method should not be overriden!
			// Regenerate or update the Modeling/Code/Serializer.cs file if you modified this method.

			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			#endregion

			// Attributes are read before children. An empty element such as <service/> has no end
			// tag, so child reading is skipped for it entirely.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed &&
				!reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				// The loop continues while the reader stays on a child element. It ends at the
				// parent's end tag, at end of file, or after a failure.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					// The ReadElements(...) method must moves the reader to the end of the parsed elements or to the first child element to be parsed.
					// If the reader is not moved, we need to report an error (otherwise, this while() will never finish).
					if (!serializationContext.Result.Failed &&
						!reader.EOF &&
						reader.NodeType == XmlNodeType.Element)
					{
						// ReadElements left the reader on an element it did not consume. That
						// element is reported and skipped so the loop always makes progress.
						SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			// Moves past this element's end tag, or past the whole element if it was empty, so the
			// caller continues at the next sibling.
			SerializationUtilities.Skip(reader); // Move to next element.
		}

		/// <summary>
		/// Reads one or several child elements and and initializes the 'element' with the corresponding values from the these xml elements. 
		/// </summary>
		/// <remarks>
		/// If this method is not overriden, it will delegate the call to base.ReadElements(...) and then will call ReadChildElements(...) to deserialize child elements (like embedded relationships!).
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Domain class instance to be initialized.</param>
		/// <param name="reader">Xml reader.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Elements handled by the base class come first. Service-specific children are read
			// only from wherever the base class left the reader.
			base.ReadElements(serializationContext, element, reader);
			Service instance = element as Service;
			Debug.Assert(instance != null, "Expecting an instance of Service!");
			if (!serializationContext.Result.Failed &&
				!reader.EOF &&
				reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, instance, reader);
		}

		/// <summary>
		/// Reads one or several child elements and and initializes the 'element' with the corresponding values from the these xml elements. 
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Domain class instance to be initialized.</param>
		/// <param name="reader">Xml reader.</param>
		private static void ReadChildElements(SerializationContext serializationContext, Service element, XmlReader reader)
		{
			#region Read child elements
			// Child elements are matched by local name and may appear in any order. The first
			// unknown name stops the loop and returns control to Read, which reports it.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Read all known sub elements if present.
				switch (reader.LocalName)
				{
					case "operations":// Service - ServiceHasOperations - Operation.
						// An empty wrapper such as <operations/> has no children to descend into,
						// so only Skip is used.
						if (!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadServiceHasOperationsInstances(serializationContext, element, reader);
							// After the children are read the reader is on the wrapper's end tag.
							// This Skip steps past it to the next sibling.
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.Skip(reader);
						}
						continue;
					case "entity":// Service - EntityServiceDependency.
						if (!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild(reader);
							ReadEntityServiceDependencyInstance(serializationContext, element, reader);
							SerializationUtilities.Skip(reader);
						}
						else
						{
							SerializationUtilities.Skip(reader);
						}
						continue;
                    default:
						break;
				}
				// Reached only on an unknown tag. The known cases continue the loop instead.
				break;
			}
			#endregion
		}

		/// <summary>
		/// Reads each child of the "operations" wrapper. The normal content is a bare Operation
		/// element (short form), which is added through Operations, so the ServiceHasOperations
		/// link is created implicitly. The full relationship form is a fallback.
		/// </summary>
		private static void ReadServiceHasOperationsInstances(SerializationContext serializationContext, Service element, XmlReader reader)
		{
			// Read repeating role elements from this embedding relationship (we already know which one it is)
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// considering the possiblity of multiple serializers with same tag name, first read the role element
				var relInstanceSerializer = serializationContext.Directory.GetSerializer(Operation.DomainClassId);
				Debug.Assert(relInstanceSerializer != null, "Cannot find serializer for Operation!");
				// This is tried first because the writer emits short form for every link whose
				// exact type is ServiceHasOperations. Only derived link types are written as
				// relationship elements.
				var rolePlayer = relInstanceSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Operation;
				if (rolePlayer != null)
				{
					// The element is added to the collection before its content is read, so the
					// child reader sees an element that already belongs to its service.
					element.Operations.Add(rolePlayer);

					// the reader is already pointing to the correct element. No need to call SkipToFirstChild(reader);
					// I know already exactly what type it is because the call to TryCreateInstance above succeeded.
					DomainClassXmlSerializer rolePlayerSerializer = serializationContext.Directory.GetSerializer(rolePlayer.GetDomainClass().Id);
					Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
					// Read is responsible for advancing the reader past this element. Without that
					// advance the while loop would see the same element again.
					rolePlayerSerializer.Read(serializationContext, rolePlayer, reader);
				}
				else
				{
					// TryCreateInstance() above will have already reported an error...

					Type relInstanceType = typeof(ServiceHasOperations);
					DomainRelationshipXmlSerializer serializer = serializationContext.Directory.GetSerializer(ServiceHasOperations.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(serializer != null, "Cannot find serializer for ServiceHasOperations!");
					ServiceHasOperations relInstance = serializer.TryCreateInstance(
						serializationContext, reader, element.Partition) as ServiceHasOperations;
					if (relInstance != null)
					{
						// A link of exactly the base type should have been written in short form.
						// It is still read, but a message is recorded.
						if (relInstance.GetType() == relInstanceType)
						{
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(ServiceHasOperations));
						}

						// setting role player for embedding relationship we are currently reading (to make sure it's set in case the reader fails to do the set from within Read() below)
						// (setting DomainRoleInfo the DomainRelationshipInfo links does NOT notify those Element.Links/Elements collections!!! Do NOT use: "roleInfo[rel][element] = roleInfo[element][rel] = target;")
						DomainRoleInfo.SetRolePlayer(relInstance, ServiceHasOperations.ServiceDomainRoleId, element);

						// now call overriden Read(...) that will deserialize all subsequent custom attributes and elements

						// the reader is already pointing to the correct element. No need to call SkipToFirstChild(reader);
						// I know already exactly what type it is because the call to TryCreateInstance above succeeded.
						DomainClassXmlSerializer relInstanceSerializer2 = serializationContext.Directory.GetSerializer((relInstance.GetDomainClass()).Id);
						Debug.Assert(relInstanceSerializer2 != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
						relInstanceSerializer2.Read(serializationContext, relInstance, reader);
					}
					else
					{
						// This element is neither an Operation nor a relationship.
						// TryCreateInstance has already reported it, so it is skipped and the loop
						// moves on.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Reads the single service-to-entity link. A service holds at most one such link, so if
		/// one already exists the whole block is skipped and nothing new is created.
		/// </summary>
		private static void ReadEntityServiceDependencyInstance(SerializationContext serializationContext, Service element, XmlReader reader)
		{
			IList<EntityServiceDependency> list = DomainRoleInfo.GetElementLinks<EntityServiceDependency>(element, EntityServiceDependency.ServiceDomainRoleId);
			if (list.Count > 0)
			{
				SerializationUtilities.Skip(reader);
				return;
			}

            #region Read only single repeating relationship instance
			// Two forms are accepted inside the "entity" wrapper. The full form is a relationship
			// element, read by the relationship's own serializer. The short form is a bare entity
			// moniker, from which a link with no properties is built.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// considering the possiblity of multiple serializers with same tag name, let them try to read the element until found the one that can handle it.
				var relInstanceSerializer = serializationContext.Directory.GetSerializer(EntityServiceDependency.DomainClassId);
				Debug.Assert(relInstanceSerializer != null, "Cannot find serializer for EntityServiceDependency!");
				var relInstance = relInstanceSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as EntityServiceDependency;
				if (relInstance != null)
				{
					// setting role player for embedding relationship we are currently reading (to make sure it's set in case the reader fails to do the set from within Read() below)
					// (setting DomainRoleInfo the DomainRelationshipInfo links does NOT notify those Element.Links/Elements collections!!! Do NOT use: "roleInfo[rel][element] = roleInfo[element][rel] = target;")
					DomainRoleInfo.SetRolePlayer(relInstance, EntityServiceDependency.ServiceDomainRoleId, element);

					// now call overriden Read(...) that will deserialize all subsequent custom attributes and elements

					// the reader is already pointing to the correct element. No need to call SkipToFirstChild(reader);
					// I know already exactly what type it is because the call to TryCreateInstance above succeeded.
					DomainClassXmlSerializer relInstanceSerializer2 = serializationContext.Directory.GetSerializer((relInstance.GetDomainClass()).Id);
					Debug.Assert(relInstanceSerializer2 != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
					relInstanceSerializer2.Read(serializationContext, relInstance, reader);
					// Returns after the first link is read. Any later sibling elements inside the
					// wrapper are left for the caller's Skip, which discards them.
					return;
				}

				// Create Target Role only
				DomainClassXmlSerializer relInstanceSerializer3 = serializationContext.Directory.GetSerializer(Entity.DomainClassId);
				Debug.Assert(relInstanceSerializer3 != null, "Cannot find serializer for Entity!");
				var moniker = relInstanceSerializer3.TryCreateMonikerInstance(
					serializationContext, reader, element, EntityServiceDependency.DomainClassId, element.Partition);
				if (moniker != null)
				{
					// The short form is still accepted. The message records that the full form was
					// expected, and the link is then built from the moniker.
					SculptureSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(EntityServiceDependency));

					var partition = element.Partition;
					// The link is created from the partition, with this service in the source role
					// and the unresolved moniker in the entity role. The moniker's Line and
					// Column, set when it was created, let a later failure to resolve it point
					// back into the file.
					var roleAssignments = new RoleAssignment[] { new RoleAssignment(EntityServiceDependency.ServiceDomainRoleId, element), RoleAssignment.CreatePlaceholderRoleAssignment(EntityServiceDependency.EntityDomainRoleId) };
					var propertyAssignments = new PropertyAssignment[] { };
					DomainRoleInfo.SetRolePlayerMoniker(new EntityServiceDependency(partition, roleAssignments, propertyAssignments), EntityServiceDependency.EntityDomainRoleId, moniker);
					SerializationUtilities.Skip(reader);
					return;
				}
				// An element that is neither a relationship nor a moniker is skipped, and the loop
				// tries the next sibling.
				SerializationUtilities.Skip(reader);
            }
            #endregion
        }
        #endregion

        #region TryCreateInstance methods
        /// <summary>
        /// Uses information defined inside an Xml element to instantiate a new domain model element.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">Used to read the xml element.</param>
        /// <param name="partition">Target partition in which the new element will be created.</param>
        /// <returns>A new instance of the domain model element or null if the creation failed.</returns>
        /// <remarks>
        /// NOTE: this is normally an abstract class, the generated code will provide a generic implementation to
        /// search all derived classes and try to create an instance of one of them. However, it can be overriden in order
        /// to provide more specific behavior, and query class-specific or business rule-specific information to locate the correct class
        /// that must be instantiated.
        /// </remarks>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");
			#endregion

			ModelElement createdElement = null;
			if (!serializationContext.Result.Failed &&
				!reader.EOF &&
				reader.NodeType == XmlNodeType.Element) // there are more elements to read
			{
				string localName = reader.LocalName;
				// The exact tag creates a Service. Any other tag is looked up among the concrete
				// derived classes. A tag that matches neither returns null without reporting
				// anything.
				if (String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Not abstract class, create instance
					createdElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built on first use and then kept for this serializer's
					// lifetime. It reflects the domain classes and serializers present the first
					// time it is built.
					if (derivedClasses == null) // lazy construct of derived class information, the first time only (this method may never be called!)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					DomainClassInfo domainClassInfo = null;

					if (derivedClasses.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						ServiceSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ServiceSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						createdElement = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return createdElement;
		}

		/// <summary>
		/// Creates and instance of domain class Service.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Used to read the xml element (normally not used!).</param>
		/// <param name="partition">Target partition in which the new element will be created.</param>
		/// <returns>A new instance of the domain model element.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new Service(partition, new PropertyAssignment[] {  });
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Tags are compared with the current culture, the same comparison used for this
			// class's own tag in TryCreateInstance.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// iterate thru all domain classes, find all derived from base one, exclude abstract base one.
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Service.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClassInfos = domainClassInfo.AllDescendants;
			if (derivedDomainClassInfos != null)
			{
				foreach (DomainClassInfo derivedInfo in derivedDomainClassInfos)
				{
					// make sure the Derived classes are not Abstract, they should not be serialized/deserialized
					Type implementationClass = derivedInfo.ImplementationClass;
					// Abstract classes cannot be instantiated, so they never get a tag entry. The
					// moniker table below keeps them, because a reference can name any subclass.
					if (!implementationClass.IsAbstract)
					{
						var serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
						if (serializer != null)
						{
							var tag = serializer.XmlTagName;
							// assert it is not null or empty? tag shouldn't be null or empty for non-abstract classes
							if (!String.IsNullOrEmpty(tag))
							{
								// Two derived classes sharing one tag would make lookup ambiguous.
								// In builds without asserts, Add throws on a duplicate key.
								Debug.Assert(!derivedClasses.ContainsKey(tag));
								derivedClasses.Add(tag, derivedInfo);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Moniker-related methods
		/// <summary>
		/// Uses information defined inside an Xml element to locate the reference moniker to a domain model element of the class represented by this serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Used to read the xml element.</param>
		/// <param name="sourceRolePlayer">Model element on the source role of the relationship.</param>
		/// <param name="relDomainClassId">The relationship of this moniker to its source role player.</param>
		/// <param name="partition">Target partition in which the new element will be created.</param>
		/// <returns>A new instance of the domain model element or null if the creation failed.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check Parameters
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
			#endregion

			Moniker moniker = null;
			if (!serializationContext.Result.Failed &&
				!reader.EOF &&
				reader.NodeType == XmlNodeType.Element) // there are more elements to read
			{
				string localName = reader.LocalName;
				// Matches this class's moniker tag first. Other moniker tags are resolved through
				// the derived moniker table, which includes abstract classes.
				if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Not abstract class, create instance
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null) // lazy construct of derived class information, the first time only (this method may never be called!)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo domainClassInfo = null;

					if (derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
					{
						ServiceSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ServiceSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates and instance of the ElementMoniker for domain class Service.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Used to read the xml element (normally not used!).</param>
		/// <param name="sourceRolePlayer">Model element on the source role of the relationship.</param>
		/// <param name="relDomainClassId">The relationship of this moniker to its source role player.</param>
		/// <param name="partition">Target partition in which the new element will be created.</param>
		/// <returns>A new instance of the ElementMoniker.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A missing or empty name attribute is reported as MissingMoniker and yields null, so
			// callers treat the element as unreadable.
			string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));

			if (String.IsNullOrEmpty(monikerName))
			{
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			else
			{
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
				Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
				// The reference is resolved through the relationship's serializer, which builds
				// the moniker from the source role player and the name. The target is matched by
				// name later, not here.
				var moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Service.DomainClassId, monikerName, partition.Store);
				#region Set Location within the file for validation purposes
				// The file position is recorded so that a reference which later fails to resolve
				// can be reported at its line and column. Readers without line info leave those
				// unset.
				moniker.Location = serializationContext.Location;
                System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line   = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}
                #endregion
                return moniker;
			}
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// iterate thru all domain classes, find all derived from base one, abstract ones included.
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Service.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> derivedDomainClassInfos = domainClassInfo.AllDescendants;
			if (derivedDomainClassInfos != null)
			{
				foreach (DomainClassInfo derivedInfo in derivedDomainClassInfos)
				{
					var serializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
					if (serializer != null)
					{
						var monikerTag = serializer.MonikerTagName;
						// assert it is not null or empty? tag shouldn't be null or empty for non-abstract classes
						if (!String.IsNullOrEmpty(monikerTag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTag));
							derivedClassMonikers.Add(monikerTag, derivedInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serializes the moniker refered to by the model element when used as the source role player.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element on the source role of the relationship.</param>
		/// <param name="writer">Xml writer to write the serialized information.</param>
		/// <param name="sourceRolePlayer">Model element on the source role of the relationship.</param>
		/// <param name="relSerializer">The relationship of this moniker to its source role player.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			#endregion

			// The reference name comes from the relationship serializer, so writing and reading
			// use the same naming scheme for monikers.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!String.IsNullOrEmpty(monikerName));
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}
		#endregion

		#region Write methods
		/// <summary>
		/// Serializes the model element, starting to write from the root.
		/// </summary>
		/// <remarks>
		/// The implementation of this method uses WritePropertiesAsAttributes(...) to write out properties values to xml attributes and calls WriteElements(...) to serialize complex properties and child elements.
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Domain class instance to be initialized.</param>
		/// <param name="writer">Xml writer to write the serialized information.</param>
		/// <param name="rootElementSettings">Settings information for the root element.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// NOTE: normally, this method should not be overriden!
			//       It contains the procedure calls to the methods that follow (obvously) and include
			//       important information about serializing Dsl extensions/customizations within datasets.

			#region Check Parameters
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			#endregion

			// Start element + closing tag.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			// The version is written with four components, for example 1.0.0.0. Without root
			// settings, no version attribute is written.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// Write all properties of the element as xml attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// After a failure, the element is still closed by WriteEndElement, so the XML stays
			// well formed.
			if (!serializationContext.Result.Failed)
			{
				// Write child elements within this element
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serializes the a model element instance.
		/// </summary>
		/// <remarks>
		/// If this method is not overriden, it will delegate the call to base.WriteElements(...) and then will call WriteChildElements(...) to serialize child elements (like embedded relationships!).
		/// </remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Domain class instance to be initialized.</param>
		/// <param name="writer">Xml writer to write the serialized information.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			Service instance = element as Service;
			Debug.Assert(instance != null, "Expecting an instance of Service!");
			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, instance, writer);
		}

		/// <summary>
		/// Serializes the child model elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Domain class instance to be initialized.</param>
		/// <param name="writer">Xml writer to write the serialized information.</param>
		private static void WriteChildElements(SerializationContext serializationContext, Service element, XmlWriter writer)
		{
			#region Write embedded relationship instances and targets
			// The "operations" wrapper is written only when at least one link exists. An element
			// with no operations therefore has no wrapper, and reading treats that as none.
			var operations = ServiceHasOperations.GetLinksToOperations(element);
			if (!serializationContext.Result.Failed &&
				operations.Count > 0)
			{
				#region Inserted code to repeat write from logic for each child element
				writer.WriteStartElement("operations");
				#endregion
				// Write repeating embedded relationship instances.
				// show explicit relationship instance only for subclass, OR multiple properties to the target class, 
				//    OR having local attributes for the relationship instance
				Type relationshipType = typeof(ServiceHasOperations);
				foreach (ServiceHasOperations relationshipInstance in operations)
				{
					if (serializationContext.Result.Failed)
					{
						break;
					}
					// Derived link types are written in full so their type and properties survive.
					// Links of exactly the base type are written as the bare Operation, which the
					// reader turns back into a base link.
					if (relationshipInstance.GetType() != relationshipType)//make sure it's not the same as the single derived EmbeddedInstancesDomainRelationship, which is to be written in short form
					{
						DomainClassXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relationshipInstance.GetDomainClass().Id);
						Debug.Assert(relationshipSerializer != null, "Cannot find serializer for " + relationshipInstance.GetDomainClass().Name + "!");
						relationshipSerializer.Write(serializationContext, relationshipInstance, writer);
					}
					else//if it's the same type, write it in the short form
					{
						var relationshipTarget = relationshipInstance.Operation;
						DomainClassXmlSerializer repeatingTargetSerializer2 = serializationContext.Directory.GetSerializer(relationshipTarget.GetDomainClass().Id);
						Debug.Assert(repeatingTargetSerializer2 != null, "Cannot find serializer for " + relationshipTarget.GetDomainClass().Name + "!");
						repeatingTargetSerializer2.Write(serializationContext, relationshipTarget, writer);
					}
				}
				#region Inserted code to repeat write from logic for each child element
				writer.WriteEndElement();
				#endregion
			}

			#region Inserted code to repeat write from logic for each child element
			// At most one entity link is written, always in full relationship form inside an
			// "entity" wrapper. The reader also accepts a bare moniker there.
			var entityLink = EntityServiceDependency.GetLinkToEntity(element);
			DomainClassXmlSerializer relationSerializer = null;
			if (!serializationContext.Result.Failed &&
				entityLink != null)
			{
				writer.WriteStartElement("entity");
				relationSerializer = serializationContext.Directory.GetSerializer(entityLink.GetDomainClass().Id);
				Debug.Assert(relationSerializer != null, "Cannot find serializer for " + entityLink.GetDomainClass().Name + "!");
				relationSerializer.Write(serializationContext, entityLink, writer);
				writer.WriteEndElement();
			}
			#endregion
			#endregion
		}
		#endregion

		/// <summary>
		/// Calculates the fully qualified name of a model element instance of the type serialized by this serializer.
		/// </summary>
		/// <param name="directory">Xml serializer directory.</param>
		/// <param name="element">Domain class instance to be used to calculate the qualified name.</param>
		/// <returns>A string with the qualified name of the model element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion

			Service instance = element as Service;
			Debug.Assert(instance != null, "Expecting an instance of Service!");

			// Qualified names are built from the parent's name. For example, a parent name "Model"
			// that is not fully qualified and a service "Orders" give "/Model/Orders". Without a
			// parent, the result is "/Orders".
			string name = instance.Name;
			string parentName = null;
			ModelElement parent = instance.SculptureModel;
			if (parent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				parentName = serializer.CalculateQualifiedName(directory, parent);
			}

			if (String.IsNullOrEmpty(parentName))
			{
				return String.Format(CultureInfo.CurrentCulture, "/{0}", name);
			}
			else
			{
				// A parent name that is already fully qualified is used as is, so the path does
				// not get a second leading slash.
				if (SimpleMonikerResolver.IsFullyQualified(parentName))
				{
					return String.Format(CultureInfo.CurrentCulture, @"{0}/{1}", parentName, name);
				}
				else
				{
					return String.Format(CultureInfo.CurrentCulture, @"/{0}/{1}", parentName, name);
				}
			}
		}

		/// <summary>
		/// Calculates the fully qualified name of a model element that is used to generate a moniker.
		/// </summary>
		/// <param name="directory">Xml serializer directory.</param>
		/// <param name="element">Domain class instance to be used to calculate the qualified name.</param>
		/// <returns>A string with the qualified name of the model element.</returns>
		/// <remarks>
		/// The default implementation normally uses the parent in the containment relationship as its immediate parent, if the serializer
		/// implements that information (i.e. GetMonikerQualifier()).
		/// </remarks>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion

			Service instance = element as Service;
			Debug.Assert(instance != null, "Expecting an instance of Service!");

			// The qualifier is taken from the owning model. A service with no model gets an empty
			// qualifier.
			ModelElement parent = instance.SculptureModel;
			if (parent != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(parent.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + parent.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, parent);
			}
			else
			{
				return String.Empty;
			}
		}
	}
}
#pragma warning restore 1591
