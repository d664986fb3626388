#pragma warning disable 1591

namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	
	/// <summary>
	/// Serializer for ExtendibleElement
	/// </summary>
	public class ExtendibleElementSerializer : DomainClassXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		/// <summary>
		/// ExtendibleElementSerializer Constructor
		/// </summary>
		public ExtendibleElementSerializer()
			: base()
		{
		}
		#endregion
		#region Handle Tagnames
		/// <summary>
		/// Return an empty string to specify that this element is abstract.
		/// </summary>
		public override string XmlTagName { [DebuggerStepThrough] get { return string.Empty; } }

		/// <summary>
		/// Return an empty string to specify that this element has no moniker.
		/// </summary>
		public override string MonikerTagName { [DebuggerStepThrough] get { return string.Empty; } }

		/// <summary>
		/// Return an empty string to specify that this element has no moniker attribute.
		/// </summary>
		public override string MonikerAttributeName { [DebuggerStepThrough] get { return string.Empty; } }
		#endregion
		#region Read methods
		/// <summary>
		/// Deserialization entry point.
		/// If this instance property was serialized as an XML element,
		/// then this method is called to deserialize that element.
		/// If this instance property was serialized as an XML attribute,
		/// then <see cref="TryCreateInstance"/> is called instead.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The element being deserialized</param>
		/// <param name="reader">The XmlReader</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// ReadPropertiesFromAttributes used to Read properties of the class that were serialized as Attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The element to read properties into</param>
		/// <param name="reader">The XmlReader</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ExtendibleElement instance = element as ExtendibleElement;
			Debug.Assert(instance != null, "Expecting an instance of ExtendibleElement");

			// Each property is read only while no earlier error has been recorded, so the first
			// failure stops further reads.
			if (!serializationContext.Result.Failed)
			{
				string xmlString = reader.GetAttribute(@"name");
				if (xmlString != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(xmlString), out value))
					{
						instance.Name = value;
					}
					else
					{
						// A value that cannot be converted is reported as ignored and the property
						// keeps its current value instead of failing the load.
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), xmlString);
					}
				}

			}
			if (!serializationContext.Result.Failed)
			{
				string xmlString = reader.GetAttribute(@"externProps");
				if (xmlString != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(xmlString), out value))
					{
						instance.ExternProps = value;
					}
					else
					{
						SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "externProps", typeof(string), xmlString);
					}
				}

			}
		}
		
		/// <summary>
		/// Read the model elements.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The element to connect into</param>
		/// <param name="reader">The XmlReader</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// TryCreateInstance used to create the correct derived class.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">The XmlReader</param>
		/// <param name="partition">The partition to add the element to</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException(@"serializationContext");
			
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException(@"reader");
			
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException(@"partition");

			ModelElement element = null;
			if (!serializationContext.Result.Failed)
			{
				if(!reader.EOF)
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						string tag = reader.LocalName;
						// The tag table is built lazily on first use and kept for the lifetime of
						// this serializer, so it reflects the domain directory of the first
						// partition seen.
						if (derivedClasses == null)
						{
							this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
						}
						Debug.Assert(this.derivedClasses != null);
						DomainClassInfo info = null;
						// Tags with no match leave the element null, so the caller can treat the
						// node as something other than a subclass of this element.
						if (derivedClasses.TryGetValue(tag, out info))
						{
							if (info != null)
							{
								// Creation is handed to the serializer of the concrete subclass
								// that owns the tag, because this base serializer cannot create
								// instances itself.
								ExtendibleElementSerializer derivedSerializer = serializationContext.Directory.GetSerializer(info.Id) as ExtendibleElementSerializer;
								Debug.Assert(derivedSerializer != null, @"Cannot find serializer for " + info.Name + @"!");
								element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
							}
						}
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Default CreateInstance method called for a partition serializer
		/// Derived serializers should override this method.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">The XmlReader</param>
		/// <param name="partition">The partition to load the element into</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Loads a Xml node into a dictionary mapping tag to DomainClassInfo.
		/// By default the XmlTagName is used, if this node has a 
		/// XmlElementReference the MonikerTagName is used.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="domainDataDirectory">The DomainDataDirectory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// The lookup uses culture-sensitive comparison, so a tag must match the registered
			// XmlTagName exactly under the current culture.
			derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ExtendibleElement.DomainClassId);
			Debug.Assert(domainClassInfo != null, @"Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo info in allDescendants)
				{
					Type implementationClass = info.ImplementationClass;
					// Abstract subclasses are skipped because they cannot be instantiated; their
					// concrete descendants appear in AllDescendants on their own.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
						if (serializer != null)
						{
							string tag = serializer.XmlTagName;
							// Serializers that return an empty tag, like this one, mark an
							// abstract or tagless class and are left out of the table.
							if (!string.IsNullOrEmpty(tag))
							{
								// Two subclasses must never share an XML tag; Add would throw on a
								// duplicate even in release builds.
								Debug.Assert(!derivedClasses.ContainsKey(tag));
								derivedClasses.Add(tag, info);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Deserialize an element as a moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">The reader to read from</param>
		/// <param name="sourceRolePlayer">The element at the end of the relationship to be monikerized</param>
		/// <param name="relDomainClassId">The relationship</param>
		/// <param name="partition">The partition to store the moniker in.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException(@"serializationContext");
			
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException(@"reader");
			
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException(@"sourceRolePlayer");
			
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException(@"partition");			
			
			Moniker moniker = null;
			if (!serializationContext.Result.Failed)
			{
				if(!reader.EOF)
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						string tag = reader.LocalName;
						// The moniker table is built lazily and independently of the element
						// table, since moniker tags and element tags can differ.
						if (derivedClassMonikers == null)
						{
							this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
						}
						Debug.Assert(this.derivedClassMonikers != null);
						DomainClassInfo info = null;
						if (derivedClassMonikers.TryGetValue(tag, out info))
						{
							if (info != null)
							{
								ExtendibleElementSerializer derivedSerializer = serializationContext.Directory.GetSerializer(info.Id) as ExtendibleElementSerializer;
								Debug.Assert(derivedSerializer != null, @"Cannot find serializer for " + info.Name + @"!");
								moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
							}
						}
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// CreateMonikerInstance used to create correct moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">The XmlReader</param>
		/// <param name="sourceRolePlayer">The source roleplayer</param>
		/// <param name="relDomainClassId">The relationship</param>
		/// <param name="partition">The partition to store the moniker in</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Extract monikerization string

			// Get the monikerIdAsString which is the value of the moniker attribute
			string qualifiedName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));

			// A missing or empty moniker attribute is reported and yields no moniker instead of
			// creating an unresolvable reference.
			if (string.IsNullOrEmpty(qualifiedName))
			{
				// Produce an error If the moniker is null or empty
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			#endregion
			#region Create the moniker

			// Get the serializer for the relationship
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, @"Cannot find serializer for DomainRelationship with Id " + relDomainClassId + @"!");

			// Monikerize
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ExtendibleElement.DomainClassId, qualifiedName, partition.Store);

			#endregion
			#region Set source location and return moniker

			// Set the location of the source of the moniker
			moniker.Location = serializationContext.Location;

			// Line and column are recorded only when the reader exposes line information, which
			// lets later resolution errors point back to the source.
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}

			return moniker;
			#endregion
		}
		/// <summary>
		/// Builds the map from moniker tag to subclass. Unlike the element table, abstract classes
		/// are not filtered here; only an empty MonikerTagName excludes a class.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ExtendibleElement.DomainClassId);
			Debug.Assert(domainClassInfo != null, @"Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo info in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
					if (serializer != null)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(tag));
							derivedClassMonikers.Add(tag, info);
						}
					}
				}
			}
		}
		#endregion
		#region Write methods
		/// <summary>
		/// WriteMoniker
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The element being serialized</param>
		/// <param name="sourceRolePlayer">The element at the source of the relationship</param>
		/// <param name="writer">The XmlWriter</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Elements of this abstract base cannot be written as monikers directly; only a
			// concrete subclass can produce a reference.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, @"ExtendibleElement");
		}

		/// <summary>
		/// Serializes the instance and all the owned instances within this context of a .dsl file.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The element being serialized</param>
		/// <param name="writer">The XmlWriter</param>
		/// <param name="rootElementSettings">The root element settings</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// WritePropertiesAsAttributes used to write the properties of the class
		/// that are serialized as attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The Element</param>
		/// <param name="writer">Output Xml Writer</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ExtendibleElement instance = element as ExtendibleElement;
			Debug.Assert(instance != null, "Expecting an instance of ExtendibleElement");

			if (!serializationContext.Result.Failed)
			{
				string propValue = instance.Name;
				if (!serializationContext.Result.Failed)
				{
					// The name is always written, even when empty, because qualified names and
					// monikers are built from it.
					writer.WriteAttributeString(@"name", propValue);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string propValue = instance.ExternProps;
				if (!serializationContext.Result.Failed)
				{
					// externProps is omitted when null or empty, so on reading it stays at its
					// default value.
					if (!string.IsNullOrEmpty(propValue))
						writer.WriteAttributeString(@"externProps", propValue);
				}
			}
		}
		
		/// <summary>
		/// Write the model elements to Xml.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="element">The Element</param>
		/// <param name="writer">Output Xml Writer</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Produces a unique, human-readable string that identifies element.
		/// The qualified name is used by simple monikers and also by
		/// standard serializers for the xml id attribute of elements with identity.
		/// </summary>
		/// <param name="directory">The directory this element serializer belongs to. Useful for looking up other serializers</param>
		/// <param name="element">The element being serialized</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException(@"directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException(@"element");

			ExtendibleElement instance = element as ExtendibleElement;
			Debug.Assert(instance != null, "Expecting an instance of ExtendibleElement!");

			string name = instance.Name;
			string qualifier = null;
			// The qualified name follows the embedding chain upward, each embedder's serializer
			// supplying its own qualified name as the prefix for this one.
			ModelElement embedder = DomainClassInfo.FindEmbeddingElement(instance);
			if (embedder != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedder.GetDomainClass().Id);
				Debug.Assert(serializer != null, @"Cannot find serializer for " + embedder.GetDomainClass().Name + @"!");
				qualifier = serializer.CalculateQualifiedName(directory, embedder);
			}
			if (string.IsNullOrEmpty(qualifier))
			{
				// With no qualifier the name is made absolute, e.g. a root-level element named
				// "Order" yields "/Order".
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", name);
			}
			if (SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				// A fully qualified embedder path is already rooted, so only a separator is added,
				// e.g. "/Model" and "Order" give "/Model/Order".
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, name);
			}
			// A qualifier that is not fully qualified gets a leading slash as well, e.g. "Model"
			// and "Order" give "/Model/Order".
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", qualifier, name);
		}

		/// <summary>
		/// Returns the part of the QualifiedName of an instance that comes in front of
		/// the name, for monikerization usage.
		/// </summary>
		/// <param name="directory">The directory this element serializer belongs to. Useful for looking up other serializers</param>
		/// <param name="element">The element being serialized</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException(@"directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException(@"element");

			ExtendibleElement instance = element as ExtendibleElement;
			Debug.Assert(instance != null, "Expecting an instance of ExtendibleElement!");

			// The moniker qualifier is taken from the outermost embedder through recursion, so
			// every element in one embedding tree shares the same qualifier, and an unembedded
			// element gets an empty one.
			ModelElement embedder = DomainClassInfo.FindEmbeddingElement(instance);
			if (embedder != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embedder.GetDomainClass().Id);
				Debug.Assert(serializer != null, @"Cannot find serializer for " + embedder.GetDomainClass().Name + @"!");
				return serializer.GetMonikerQualifier(directory, embedder);
			}
			return string.Empty;
		}
		#endregion
	}
}
