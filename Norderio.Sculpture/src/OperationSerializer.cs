#pragma warning disable 1591

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializer OperationSerializer for Operation.
	/// </summary>
	public class OperationSerializer : CommentDisconnectableElementSerializer
	{
		/// <summary>
		/// Cache mapping each concrete descendant's XmlTagName to its DomainClassInfo, built on
		/// first use in TryCreateInstance and kept for the serializer's lifetime. Keys compare by
		/// current culture, as the tag lookup does.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Cache mapping each descendant's MonikerTagName to its DomainClassInfo, built on first
		/// use in TryCreateMonikerInstance. Unlike derivedClasses, abstract descendants are
		/// included here.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Constructor.
		/// </summary>
		public OperationSerializer()
			: base()
		{
		}

		#region Fixups.

		// ---- Fixups.

		// No fixup data.

		#endregion

		#region Serialization methods.

		// ---- Serialization methods.

		/// <summary>
		/// XmlTagName for Operation.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Element tag written by Write and matched by TryCreateInstance. Changing it stops
				// files saved with the old tag from loading as an Operation.
				return "operation";
			}
		}

		/// <summary>
		/// MonikerTagName for Operation.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Tag of the reference element written by WriteMoniker and matched by
				// TryCreateMonikerInstance. It must stay distinct from XmlTagName so a reference
				// is never read as a full element.
				return "operationMoniker";
			}
		}

		/// <summary>
		/// The XML attribute for the moniker name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Attribute that carries the reference name. CreateMonikerInstance rejects the
				// reference when this attribute is absent or empty.
				return "name";
			}
		}

		/// <summary>
		/// Reads a Operation from an XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Existing DomainModelElement to be initialized. Must be an
		/// instance of Operation.</param>
		/// <param name="reader">XmlReader to read from.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			// Attributes are read before any child, so a failure reported while reading properties
			// stops the child loop from running at all.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as <operation ... /> has no children, and SkipToFirstChild
				// must not be called on it.
				if (!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// Each pass lets ReadElements consume every child it recognises. An element
					// still left after that is unknown, so it is reported and skipped, and the
					// loop tries again with the next sibling.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// Moves the reader past the end of this operation element in every case, including
			// after failure, so the caller resumes at the next sibling.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		// ---- Child elements ----
		/// <summary>
		/// Reads child element data from an XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Existing DomainModelElement to which child elements belong.</param>
		/// <param name="reader">Reader positioned at the first child</param>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Base class children are read first. The base stops at the first child it does not
			// know, which is where Operation's own children are picked up.
			base.ReadElements(serializationContext, element, reader);
			Operation typedElement = element as Operation;
			System.Diagnostics.Debug.Assert(typedElement != null, "Expecting an instance of Operation!");
			// Children of the base and of this class can be interleaved only in the order the base
			// reads them. Base children appearing after "parameters" or "faultContractReferences"
			// reach Read's unexpected-element branch instead.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// None of the remaining elements is accepted in short form.
				ReadChildElements(serializationContext, typedElement, reader);
			}
		}

		/// <summary>
		/// Reads the "faultContractReferences" and "parameters" wrappers in any order and any
		/// number of times. It returns on the first other tag, leaving the reader on it for the
		/// caller.
		/// </summary>
		private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Operation element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				switch (reader.LocalName)
				{
					case "faultContractReferences":
					// An empty wrapper adds no links. Skip still moves past it.
					if (!reader.IsEmptyElement)
					{
						// ---- Relationship: OperationHasFaultContractReferences ----
						Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadOperationHasFaultContractReferencesInstances(serializationContext, element, reader);
					}
					// Skip after reading the children steps over the wrapper's end tag. This
					// leaves the reader on the next sibling of the wrapper.
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					break;

					case "parameters":
					if (!reader.IsEmptyElement)
					{
						// ---- Relationship: OperationHasParameters ----
						Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadOperationHasParametersInstances(serializationContext, element, reader);
					}
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					break;

					// Returning without advancing hands the unknown element back to ReadElements
					// and Read, which report it as unexpected.
					default:
					// We have reached one of the inherited child elements.
					return;
				}
			}
		}

		/// <summary>
		/// Each child is first tried as a FaultContractReference in short form, meaning the target
		/// written directly. Failing that it is tried as a full link element of
		/// OperationHasFaultContractReferences or a derived relationship. Anything else is skipped
		/// silently.
		/// </summary>
		private static void ReadOperationHasFaultContractReferencesInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Operation element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// The element can be either a reference to the target role or
				// an instance of the role.
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Sculpture.FaultContractReference.DomainClassId);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for FaultContractReference!");
				// TryCreateInstance returns null when the tag is neither FaultContractReference's
				// nor a concrete descendant's, and in that case the reader is left unmoved.
				FaultContractReference faultContractReferenceInstance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as FaultContractReference;
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer actualSerializer;
				if (faultContractReferenceInstance != null)
				{
					// The link is created before the reference's own data is read. Inside
					// actualSerializer.Read, the new element already has this operation as its
					// parent.
					element.FaultContractReferences.Add(faultContractReferenceInstance);
					// The serializer is looked up again by the created instance's actual class, so
					// a derived type's extra properties and children are read by its own
					// serializer.
					actualSerializer = serializationContext.Directory.GetSerializer(faultContractReferenceInstance.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(actualSerializer != null, "Cannot find serializer for " + faultContractReferenceInstance.GetDomainClass().Name + "!");
					actualSerializer.Read(serializationContext, faultContractReferenceInstance, reader);
				}
				else
				{
					System.Type linkType = typeof(OperationHasFaultContractReferences);
					Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(OperationHasFaultContractReferences.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
					System.Diagnostics.Debug.Assert(relationshipSerializer != null, "Cannot find serializer for OperationHasFaultContractReferences!");
					OperationHasFaultContractReferences linkInstance = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as OperationHasFaultContractReferences;
					if (linkInstance  != null)
					{
						// A link of the exact base relationship type is only ever written in short
						// form by WriteChildElements. Finding one in full form is reported, but it
						// is still read and attached, not discarded.
						if (linkInstance.GetType() == linkType)
						{
							// A link of exactly this relationship type was found where only short-form child elements are expected.
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(OperationHasFaultContractReferences));
						}
						// Only the operation end of the link is set here. The link serializer's
						// Read supplies the other end from the element's content.
						Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(linkInstance, OperationHasFaultContractReferences.OperationDomainRoleId, element);
						actualSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						System.Diagnostics.Debug.Assert(actualSerializer != null, "Cannot find serializer for " + linkInstance.GetDomainClass().Name + "!");
						actualSerializer.Read(serializationContext, linkInstance, reader);
					}
					else
					{
						// Unrecognized data. Skip it.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Same pattern as the fault contract references: each child is first tried as a short-form
		/// DataMember parameter, then as a full OperationHasParameters link, and otherwise skipped.
		/// </summary>
		private static void ReadOperationHasParametersInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Operation element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// The element can be either a reference to the target role or
				// an instance of the role.
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Sculpture.DataMember.DomainClassId);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for DataMember!");
				DataMember dataMemberInstance = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as DataMember;
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer actualSerializer;
				if (dataMemberInstance != null)
				{
					// Adding to Parameters creates the link before the parameter's data is read.
					element.Parameters.Add(dataMemberInstance);
					actualSerializer = serializationContext.Directory.GetSerializer(dataMemberInstance.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(actualSerializer != null, "Cannot find serializer for " + dataMemberInstance.GetDomainClass().Name + "!");
					actualSerializer.Read(serializationContext, dataMemberInstance, reader);
				}
				else
				{
					System.Type linkType = typeof(OperationHasParameters);
					Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(OperationHasParameters.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
					System.Diagnostics.Debug.Assert(relationshipSerializer != null, "Cannot find serializer for OperationHasParameters!");
					OperationHasParameters linkInstance = relationshipSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as OperationHasParameters;
					if (linkInstance  != null)
					{
						// Full form is expected only for derived link types. A base-type link in
						// full form is reported but still loaded.
						if (linkInstance.GetType() == linkType)
						{
							// A link of exactly this relationship type was found where only short-form child elements are expected.
							SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(OperationHasParameters));
						}
						Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(linkInstance, OperationHasParameters.OperationDomainRoleId, element);
						actualSerializer = serializationContext.Directory.GetSerializer(linkInstance.GetDomainClass().Id);
						System.Diagnostics.Debug.Assert(actualSerializer != null, "Cannot find serializer for " + linkInstance.GetDomainClass().Name + "!");
						actualSerializer.Read(serializationContext, linkInstance, reader);
					}
					else
					{
						// Unrecognized data. Skip it.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Creates a Operation instance out of an XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader for the appropriate section of the input
		/// XML document.</param>
		/// <param name="partition">Partition where element should be created.</param>
		/// <returns>New instance of Operation, or null if the reader is not positioned at a serialized
		/// Operation instance.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");
			Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Defer construction to the concrete serializer if type in the Xml doesn't match the serializer we are currently running in.
				string localName = reader.LocalName;
				// An exact tag match creates a plain Operation. Any other tag is checked against
				// the concrete descendants, so a derived operation is built by its own serializer.
				if (string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// Create instance of this element.
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					if (derivedClasses == null)
					{
						// Built lazily because the serializer directory and domain data are
						// available only through the context and partition passed in here.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo monikerClassInfoType;
					// Unknown tags yield null rather than an error. Callers use this to try
					// another interpretation of the same element.
					if (derivedClasses.TryGetValue(localName, out monikerClassInfoType) && monikerClassInfoType != null)
					{
						OperationSerializer surrogateSerializer = serializationContext.Directory.GetSerializer(monikerClassInfoType.Id) as OperationSerializer;
						System.Diagnostics.Debug.Assert(surrogateSerializer != null, "Cannot find serializer for " + monikerClassInfoType.Name + "!");
						// Defer construction to the more-derived serializer.
						element = surrogateSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Creates a Operation instance out of an XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader for the appropriate section of the input
		/// XML document.</param>
		/// <param name="partition">Partition where element should be created.</param>
		/// <returns>New instance of Operation.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// This creates the element without reading from the reader. Properties and children
			// are filled in afterwards by Read.
			return new Operation(partition);
		}

		/// <summary>
		/// Constructs derived class information lookup table.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory instance.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// The table is built only once. A second build would throw on the first duplicate key
			// in Add.
			System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo monikerClassInfo = domainDataDirectory.GetDomainClass(Operation.DomainClassId);
			System.Diagnostics.Debug.Assert(monikerClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = monikerClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo currentInfo in descendants)
				{
					System.Type currentType = currentInfo.ImplementationClass;
					// Abstract classes are left out because no element of them can be created from
					// XML.
					if (!currentType.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer surrogateMonikerSerializer = serializationContext.Directory.GetSerializer(currentInfo.Id);
						if (surrogateMonikerSerializer != null)
						{
							string xmlTagName = surrogateMonikerSerializer.XmlTagName;
							// Descendants whose serializer has no tag cannot be told apart on
							// load, so they are not entered.
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Two descendants with the same tag would make loading ambiguous.
								// Add throws on the duplicate even when the assertion is compiled
								// out.
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								derivedClasses.Add(xmlTagName, currentInfo);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Reads a Moniker from an XmlReader.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader to read from.</param>
		/// <param name="sourceRolePlayer">The role player which is making the reference.</param>
		/// <param name="relDomainClassId">The id of the relationship. If the serializer associated with the id is null,
		/// then the moniker is being read as an element within a monikerizable reference.</param>
		/// <param name="partition">The partition in which to create the element.</param>
		/// <returns></returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");
			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Defer construction to the concrete serializer if type in the Xml doesn't match the serializer we are currently running in.
				string localName = reader.LocalName;
				// An exact match on operationMoniker builds the reference here. Otherwise a
				// descendant's moniker tag selects its serializer, and an unknown tag returns
				// null.
				if (string.Compare(localName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// Create instance of this element moniker.
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo monikerClassInfoType;
					if (derivedClassMonikers.TryGetValue(localName, out monikerClassInfoType) && monikerClassInfoType != null)
					{
						OperationSerializer surrogateSerializer = serializationContext.Directory.GetSerializer(monikerClassInfoType.Id) as OperationSerializer;
						System.Diagnostics.Debug.Assert(surrogateSerializer != null, "Cannot find serializer for " + monikerClassInfoType.Name + "!");
						// Defer construction to the more-derived serializer.
						moniker = surrogateSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Reads a moniker for this element type.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The name is stored escaped, and it is unescaped here before use. A missing attribute
			// gives null, which the empty check below also catches.
			string name = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(name))
			{
				// A reference without a name cannot be resolved. The error is recorded in the
				// context, and null is returned so the caller can continue.
				SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relationshipSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			System.Diagnostics.Debug.Assert(relationshipSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			// relDomainClassId must name a relationship that has a
			// DomainRelationshipXmlSerializer. Otherwise relationshipSerializer is null and this
			// call throws.
			Microsoft.VisualStudio.Modeling.Moniker moniker = relationshipSerializer.MonikerizeReference(
				serializationContext, 
				sourceRolePlayer, 
				Sculpture.Operation.DomainClassId, 
				name, 
				partition.Store);
			// Location, Line and Column let an unresolved reference be reported against the file
			// and position it came from.
			moniker.Location = serializationContext.Location; // Note this is a path - used for moniker resolution, but not for serialization.

			// Readers without line information leave the position unset. Loading still succeeds.
			System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}

			return moniker;
		}

		/// <summary>
		/// Constructs derived class information lookup table.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory instance.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo monikerClassInfo = domainDataDirectory.GetDomainClass(Operation.DomainClassId);
			System.Diagnostics.Debug.Assert(monikerClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = monikerClassInfo.AllDescendants;
			if (descendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo currentInfo in descendants)
				{
					// Unlike the element table, abstract descendants are kept, since a reference
					// tag names a class rather than creating one.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer surrogateMonikerSerializer = serializationContext.Directory.GetSerializer(currentInfo.Id);
					if (surrogateMonikerSerializer != null)
					{
						string monikerTagName = surrogateMonikerSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, currentInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write an element as a moniker.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">ModelElement to be serialized. Must be an instance of Operation.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="sourceRolePlayer">The role player which is making the reference.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new System.ArgumentNullException("writer");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new System.ArgumentNullException("relSerializer");

			// The relationship serializer decides the reference text, for example a qualified name
			// such as "/Service1/Op1" built by CalculateQualifiedName.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(monikerName));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}
		/// <summary>
		/// Serializes a Operation to an XmlWriter.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">ModelElement to be serialized. Must be an instance of Operation.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="rootElementSettings">Root element settings.</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new System.ArgumentNullException("writer");
			// A namespace is used only when settings supply a non-empty one. Otherwise the element
			// takes whatever namespace is in scope in the writer.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			{
				// Attributes must be written before any child element, because XmlWriter cannot
				// add attributes once content has started.
				WritePropertiesAsAttributes(serializationContext, element, writer);
				if (!serializationContext.Result.Failed)
				{
					// For this XML serializer, the child elements (or short-form serialized reference elements) do not require
					// an enclosing element. If such an enclosing element is what this serializer is expected to produce then
					// switch the call below to WriteSeparateElements.
					WriteElements(serializationContext, element, writer);
				}

			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serializes the child elements of a DomainModelElement to an XmlWriter.
		/// </summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">ModelElement to be serialized.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// Base children are written before Operation's own, matching the order ReadElements
			// expects on load.
			base.WriteElements(serializationContext, element, writer);
			Operation typedElement = element as Operation;
			System.Diagnostics.Debug.Assert(typedElement != null, "Expecting an instance of Operation!");
			if (!serializationContext.Result.Failed)
			{
				// None of the remaining elements is accepted in short form.
				WriteChildElements(serializationContext, typedElement, writer);
			}
		}

		private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Operation element, System.Xml.XmlWriter writer)
		{
			// A wrapper element is written only when at least one link exists. With no links
			// nothing is written, and loading then creates none.
			System.Collections.ObjectModel.ReadOnlyCollection<OperationHasFaultContractReferences> fromLinks = OperationHasFaultContractReferences.GetLinksToFaultContractReferences(element);
			// ---- Relationship: OperationHasFaultContractReferences ----
			if (!serializationContext.Result.Failed && fromLinks.Count > 0)
			{
				// There is at least one write-able link, so start the 
				// wrapper element.
				writer.WriteStartElement("faultContractReferences");
				System.Type linkType = typeof(OperationHasFaultContractReferences);
				foreach (OperationHasFaultContractReferences fromLink in fromLinks)
				{
					if (serializationContext.Result.Failed)
					{
						// Must have failed while writing out the previous child element.
						break;
					}
					// If it's not the specific relationship type, short form should not be used because the serializer
					// doesn't know about derived types when serializing, it will see it as the relationship base type
					if (fromLink.GetType() != linkType)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer surrogateSerializer = serializationContext.Directory.GetSerializer(fromLink.GetDomainClass().Id);
						System.Diagnostics.Debug.Assert(surrogateSerializer != null, "Cannot find serializer for " + fromLink.GetDomainClass().Name + "!");
						surrogateSerializer.Write(serializationContext, fromLink, writer);
						continue;
					}
					// For the exact base type, only the target FaultContractReference is written,
					// in short form. The link is recreated from its position inside the wrapper.
					Microsoft.VisualStudio.Modeling.ModelElement toRole = fromLink.FaultContractReference;
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(toRole.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + toRole.GetDomainClass().Name + "!");
					serializer.Write(serializationContext, toRole, writer);
				}
				writer.WriteEndElement();
			}
			System.Collections.ObjectModel.ReadOnlyCollection<OperationHasParameters> fromLinks1 = OperationHasParameters.GetLinksToParameters(element);
			// ---- Relationship: OperationHasParameters ----
			if (!serializationContext.Result.Failed && fromLinks1.Count > 0)
			{
				// There is at least one write-able link, so start the 
				// wrapper element.
				writer.WriteStartElement("parameters");
				System.Type linkType = typeof(OperationHasParameters);
				foreach (OperationHasParameters fromLink in fromLinks1)
				{
					if (serializationContext.Result.Failed)
					{
						// Must have failed while writing out the previous child element.
						break;
					}
					// If it's not the specific relationship type, short form should not be used because the serializer
					// doesn't know about derived types when serializing, it will see it as the relationship base type
					if (fromLink.GetType() != linkType)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer surrogateSerializer = serializationContext.Directory.GetSerializer(fromLink.GetDomainClass().Id);
						System.Diagnostics.Debug.Assert(surrogateSerializer != null, "Cannot find serializer for " + fromLink.GetDomainClass().Name + "!");
						surrogateSerializer.Write(serializationContext, fromLink, writer);
						continue;
					}
					Microsoft.VisualStudio.Modeling.ModelElement toRole = fromLink.DataMember;
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(toRole.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + toRole.GetDomainClass().Name + "!");
					serializer.Write(serializationContext, toRole, writer);
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Derived class could call this method to calculate the qualified name of a child element to produce correct qualified name regardless of the child element implementation structure.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">The child element.</param>
		/// <returns>QualifiedName.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			Operation typedElement = element as Operation;
			System.Diagnostics.Debug.Assert(typedElement != null, "Expecting an instance of Operation!");
			// Name is used as it stands. A null or empty name still produces a path, such as "/"
			// or "Svc/".
			string myName = typedElement.Name;
			string parentQualifiedName = null;
			Microsoft.VisualStudio.Modeling.ModelElement service = typedElement.Service;
			if (service != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentXmlSerializer = directory.GetSerializer(service.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(parentXmlSerializer != null, "Cannot find serializer for " + service.GetDomainClass().Name + "!");
				parentQualifiedName = parentXmlSerializer.CalculateQualifiedName(directory, service);
			}
			// Example: an operation "Op1" with no service gives "/Op1". Under a service whose
			// qualified name is "Svc" it gives "/Svc/Op1". If that name is already fully
			// qualified, as "/Svc", it gives "/Svc/Op1" with no second slash.
			if (string.IsNullOrEmpty(parentQualifiedName))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", myName);
			}
			else if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(parentQualifiedName))
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", parentQualifiedName, myName);
			}
			else
			{
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", parentQualifiedName, myName);
			}
		}
		/// <summary>
		/// Returns the string which should be used to qualify monikers for the supplied element.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">The element whose moniker qualifier is required.</param>
		/// <returns>The moniker qualifier. Typically this is the serialized name of the element (i.e. the id used by
		/// XmlSerializer.CalculateQualifiedName).</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			Operation typedElement = element as Operation;
			System.Diagnostics.Debug.Assert(typedElement != null, "Expecting an instance of Operation!");
			// Operations take their qualifier from their service. An operation without a service
			// has an empty qualifier.
			Microsoft.VisualStudio.Modeling.ModelElement service = typedElement.Service;
			if (service != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentXmlSerializer = directory.GetSerializer(service.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(parentXmlSerializer != null, "Cannot find serializer for " + service.GetDomainClass().Name + "!");
				return parentXmlSerializer.GetMonikerQualifier(directory, service);
			}
			else
			{
				return string.Empty;
			}
		}

		#endregion
	}
}

#pragma warning restore 1591
