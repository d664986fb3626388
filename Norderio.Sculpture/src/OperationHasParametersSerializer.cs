namespace Norderio.Sculpture
{
	#region OperationHasParametersSerializer class

	/// <summary>
	/// Serializer class for OperationHasParameters.
	/// </summary>
	public class OperationHasParametersSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Constructor

		/// <summary>
		/// OperationHasParametersSerializer Constructor.
		/// </summary>
		public OperationHasParametersSerializer()
			: base()
		{
		}

		#endregion
		#region Private Data Members

		/// <summary>
		/// Look-up table for DomainClassInfo to derived class XmlTagName.
		///   Key = XmlTagName, Value = AssociatedTypeInfo
		/// </summary>
		/// <remarks>
		/// Note that the key uses StringComparer.CurrentCulture for casing.
		/// </remarks>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Look-up table for DomainClassInfo to derived class MonikerTagName.
		///   Key = MonikerTagName, Value = AssociatedTypeInfo
		/// </summary>
		/// <remarks>
		/// Note that the key uses StringComparer.CurrentCulture for casing.
		/// </remarks>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion

		#region DomainRelationshipXmlSerializer Overrides.

		/// <summary>
		/// Gets the XmlTagName to use for OperationHasParameters.
		/// </summary>
		public override string XmlTagName
		{
			// Keeps the debugger from stepping into this constant getter.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This tag is what InternalTryCreateInstance matches against the reader's local
				// name, using a culture-sensitive, case-sensitive compare.
				return "operationHasParameters";
			}
		}

		/// <summary>
		/// Gets the MonikerTagName to use for OperationHasParameters.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty because this link has no moniker form; an empty tag is also never added to
				// the derived moniker table.
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the MonikerAttributeName to use for OperationHasParameters.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Reads a OperationHasParameters
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element instance to read into.</param>
		/// <param name="reader">XmlReader object</param>
		public override void Read(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.ModelElement element,
			System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(null != element);
			if (null == element) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(null != reader);
			if (null == reader) throw new System.ArgumentNullException("reader");

			// Read attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// A failed attribute read stops further parsing, but the final Skip below still runs
			// so the reader position stays consistent for the caller.
			if (!serializationContext.Result.Failed)
			{
				// Read nested elements
				if (!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// The first child must be the DataMember element; it becomes the target role
					// player and the reader is left after it, so any further children go to
					// ReadElements.
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Loops until the reader leaves element content; each pass either consumes
					// known children or reports and skips one unknown child, so every pass moves
					// the reader forward.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// ReadElements reads nothing here, so any element still under the
							// reader is unknown; it is reported and skipped, not treated as fatal.
							global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element has no child to hold the DataMember, so the link cannot get
					// its target role; this is reported rather than thrown so loading can go on.
					global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "OperationHasParameters");
				}
			}

			// Always runs, even after a failure or a dangling link, so the reader ends past this
			// relationship's element and the caller's loop can continue with the next sibling.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the target role player from xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element instance to read into.</param>
		/// <param name="reader">XmlReader object</param>
		protected virtual void ReadTargetRolePlayer(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.ModelElement element,
			System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(null != element);
			if (null == element) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(null != reader);
			if (null == reader) throw new System.ArgumentNullException("reader");

			// Stays null if no child element could be created as a DataMember, which triggers the
			// dangling relationship message below.
			Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = null;

			// Get pointer to serializer for potential target role player
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(global::Norderio.Sculpture.DataMember.DomainClassId);
			System.Diagnostics.Debug.Assert(null != targetRolePlayerSerializer, "Cannot find serializer for DataMember!");

			// Look for serialized version of potential target role player
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Create target role player
				targetRolePlayer = targetRolePlayerSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				// Only the first child that the DataMember serializer recognizes is used; elements
				// before it are reported and skipped, and the break leaves later siblings to the
				// caller.
				if (null != targetRolePlayer)
				{
					// Set relationship role player
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(
						 element as Microsoft.VisualStudio.Modeling.ElementLink,
						 global::Norderio.Sculpture.OperationHasParameters.DataMemberDomainRoleId,
						 targetRolePlayer);
					// The serializer is looked up again by the created element's own domain class,
					// because TryCreateInstance may return a derived DataMember whose serializer
					// reads more content.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(null != serializer, "Cannot find serializer for " + (targetRolePlayer.GetDomainClass()).Name + "!");
					serializer.Read(serializationContext, targetRolePlayer, reader);
					break;
				}
				else
				{
					// We don't know about this element, skip it
					global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					// Skipping moves past the unknown element and its subtree, so the search loop
					// always makes progress.
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			if (null == targetRolePlayer)
			{
				// Reported when the children held nothing usable as a DataMember, including when
				// the loop stopped on a failed result or end of file.
				global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "OperationHasParameters");
			}
		}

		/// <summary>
		/// Reads all the XML attributes to initialize model element properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element instance to read into.</param>
		/// <param name="reader">XmlReader object</param>
		protected virtual void ReadPropertiesFromAttributes(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.ModelElement element,
			System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Reads all the nested child elements to initialize model element properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element instance to read into.</param>
		/// <param name="reader">XmlReader object</param>
		protected virtual void ReadElements(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.ModelElement element,
			System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Tries to create an instance of the model element pointed by the Xml reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader object</param>
		/// <param name="partition">Partition to create the element on.</param>
		/// <returns>The created model element or null.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			System.Xml.XmlReader reader,
			Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(null != reader);
			if (null == reader) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(null != partition);
			if (null == partition) throw new System.ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Derived relationships aren't handled.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			System.Xml.XmlReader reader,
			Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(null != reader);
			if (null == reader) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(null != partition);
			if (null == partition) throw new System.ArgumentNullException("partition");

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// Tries to create an instance of the model element with the specified type.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader object</param>
		/// <param name="partition">Partition to create the element on.</param>
		/// <param name="derivedTypesOnly">Only creates exact type instance if false.</param>
		/// <returns>The created model element or null.</returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			System.Xml.XmlReader reader,
			Microsoft.VisualStudio.Modeling.Partition partition,
			bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				System.String localName = reader.LocalName;
				// With derivedTypesOnly false an exact tag match creates this relationship itself;
				// with true, only a tag registered by a descendant class can create an element.
				if (!derivedTypesOnly && string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// We are directly on the specified type
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on first use and then kept for the life of this
					// serializer instance, so descendants must already be registered in the
					// directory by then.
					if (null == derivedClasses) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(null != derivedClasses);

					// Is this a derived type?
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass = null;
					// An unknown tag returns null instead of failing, so callers can try other
					// serializers or report the element.
					if (derivedClasses.TryGetValue(localName, out derivedDomainClass) && null != derivedDomainClass)
					{
						// The derived class's serializer must itself derive from
						// OperationHasParametersSerializer; otherwise the cast gives null and the
						// assert fires.
						OperationHasParametersSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as OperationHasParametersSerializer;
						System.Diagnostics.Debug.Assert(null != serializer, "Cannot find serializer for " + derivedDomainClass.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		#region Helper methods
		/// <summary>
		/// Creates the element instance. Creates element with two required roles.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader object</param>
		/// <param name="partition">Partition to create the element on.</param>
		/// <returns>The created model element or null.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			System.Xml.XmlReader reader,
			Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Role assignment for role: Operation
			Microsoft.VisualStudio.Modeling.RoleAssignment operationRoleAssignment = Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Norderio.Sculpture.OperationHasParameters.OperationDomainRoleId);

			// Role assignment for role: DataMember
			Microsoft.VisualStudio.Modeling.RoleAssignment dataMemberRoleAssignment = Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::Norderio.Sculpture.OperationHasParameters.DataMemberDomainRoleId);
			// Both roles start as placeholders, because the role players are not known yet; the
			// DataMember role is set later in ReadTargetRolePlayer and the Operation role by the
			// caller that reads the owning operation.
			return new global::Norderio.Sculpture.OperationHasParameters(partition, operationRoleAssignment, dataMemberRoleAssignment);
		}

		/// <summary>
		/// Constructs a lookup table that allows the serializer to find instances of a derived class of OperationHasParameters.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		private void ConstructDerivedClassesLookupTable(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// Must only be called once per instance; a second call would replace a table that
			// callers already rely on.
			System.Diagnostics.Debug.Assert(null == derivedClasses);
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo operationHasParametersDomainClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.OperationHasParameters.DomainClassId);
			System.Diagnostics.Debug.Assert(null != operationHasParametersDomainClass, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = operationHasParametersDomainClass.AllDescendants;
			if (null != descendants)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass in descendants)
				{
					System.Type classType = domainClass.ImplementationClass;
					// Abstract classes cannot be created from XML, so they are left out of the
					// table.
					if (!classType.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id);
						if (null != serializer)
						{
							string tag = serializer.XmlTagName;
							// Descendants with no tag cannot be matched by element name and are
							// left out.
							if (!string.IsNullOrEmpty(tag))
							{
								// Two descendants sharing one tag would make the lookup ambiguous;
								// in release builds Add would throw ArgumentException on the
								// duplicate.
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(tag));
								derivedClasses.Add(tag, domainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Tries to create an instance of the model element moniker pointed by the Xml reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader object</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">Id of the Relationship domain class that the moniker
		/// will be stored in.</param>
		/// <param name="partition">Destination partition which will receive the element.</param>
		/// <returns>The created model element moniker or null.</returns>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			System.Xml.XmlReader reader,
			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			System.Guid relDomainClassId,
			Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(null != reader);
			if (null == reader) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(null != sourceRolePlayer);
			if (null == sourceRolePlayer) throw new System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(null != partition);
			if (null == partition) throw new System.ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				System.String localName = reader.LocalName;
				// MonikerTagName is empty, and an element's local name is never empty, so this
				// branch is not taken by this serializer itself; only derived moniker tags can
				// match.
				if (string.Compare(localName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					// we are directly on the specified type
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);

				}
				else
				{
					if (null == derivedClassMonikers) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(null != derivedClassMonikers);

					// Is this a derived type?
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedDomainClass) && null != derivedDomainClass)
					{
						OperationHasParametersSerializer serializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as OperationHasParametersSerializer;
						System.Diagnostics.Debug.Assert(null != serializer, "Cannot find serializer for " + derivedDomainClass.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Gets called to create an instance of the model element moniker that this serializer supports.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader object</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relDomainClassId">Id of the Relationship domain class that the moniker
		/// will be stored in.</param>
		/// <param name="partition">Destination partition which will receive the element.</param>
		/// <returns>The created model element moniker or null.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			System.Xml.XmlReader reader,
			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			System.Guid relDomainClassId,
			Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// This relationship has no moniker form, so a moniker of the exact type is never
			// created here.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Constructs a lookup table that allows the serializer to find instances of a derived moniker class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		private void ConstructDerivedClassMonikersLookupTable(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(null == derivedClassMonikers);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo operationHasParametersDomainClass = domainDataDirectory.GetDomainClass(global::Norderio.Sculpture.OperationHasParameters.DomainClassId);
			System.Diagnostics.Debug.Assert(null != operationHasParametersDomainClass, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = operationHasParametersDomainClass.AllDescendants;
			if (null != descendants)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass in descendants)
				{
					// Unlike the element table, abstract descendants are not filtered out here.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id);
					if (null != serializer)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							// A duplicate moniker tag would make the lookup ambiguous; in release
							// builds Add would throw on it.
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(tag));
							derivedClassMonikers.Add(tag, domainClass);
						}
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Serializes the model element moniker for a model element
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element instance to serialize from.</param>
		/// <param name="writer">XmlWriter object</param>
		/// <param name="sourceRolePlayer">Source role player</param>
		/// <param name="relSerializer">Serializer for the relationship.</param>
		public override void WriteMoniker(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.ModelElement element,
			System.Xml.XmlWriter writer,
			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// The link cannot be written as a reference; this reports a serialization message
			// instead of throwing, so saving can go on.
			global::Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "OperationHasParameters");
		}

		/// <summary>
		/// Serializes a OperationHasParameters
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element instance to serialize from.</param>
		/// <param name="writer">XmlWriter object</param>
		/// <param name="rootElementSettings">Root element settings</param>
		public override void Write(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.ModelElement element,
			System.Xml.XmlWriter writer,
			Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// This relationship is not written as its own element, so calling Write on it is an
			// error.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Writes out model element attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element instance to serialize from.</param>
		/// <param name="writer">XmlWriter object</param>
		protected virtual void WritePropertiesAsAttributes(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.ModelElement element,
			System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Writes out model element child elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The model element instance to serialize from.</param>
		/// <param name="writer">XmlWriter object</param>
		protected virtual void WriteElements(
			Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			Microsoft.VisualStudio.Modeling.ModelElement element,
			System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Calculates the qualified name for the model element moniker
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">The model element to calculate qualified name for.</param>
		public override string CalculateQualifiedName(
			Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(null != directory);
			if (null == directory) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(null != element);
			if (null == element) throw new System.ArgumentNullException("element");
			global::Norderio.Sculpture.OperationHasParameters instance = element as global::Norderio.Sculpture.OperationHasParameters;
			System.Diagnostics.Debug.Assert(null != instance, "Expecting an instance of OperationHasParameters!");
			// The qualified name comes from the owning Operation, so the link shares its owner's
			// name instead of having its own.
			Microsoft.VisualStudio.Modeling.ModelElement embeddingTargetRolePlayer = instance.Operation;
			if(null != embeddingTargetRolePlayer) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingTargetRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(null != serializer, "Cannot find serializer for " + (embeddingTargetRolePlayer.GetDomainClass()).Name + "!");
				return serializer.CalculateQualifiedName(directory, embeddingTargetRolePlayer);
			}
			else
			{
				// A link with no Operation yet, such as one just created from placeholders, has no
				// qualified name.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns the qualifier portion of the model element moniker
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">The model element to get the moniker qualifier for.</param>
		public override string GetMonikerQualifier(
			Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(null != directory);
			if (null == directory) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(null != element);
			if (null == element) throw new System.ArgumentNullException("element");
			global::Norderio.Sculpture.OperationHasParameters instance = element as global::Norderio.Sculpture.OperationHasParameters;
			System.Diagnostics.Debug.Assert(null != instance, "Expecting an instance of OperationHasParameters!");
			// The qualifier is also taken from the owning Operation, matching how the qualified
			// name is found.
			Microsoft.VisualStudio.Modeling.ModelElement embeddingTargetRolePlayer = instance.Operation;
			if(null != embeddingTargetRolePlayer) {
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingTargetRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(null != serializer, "Cannot find serializer for " + (embeddingTargetRolePlayer.GetDomainClass()).Name + "!");
				return serializer.GetMonikerQualifier(directory, embeddingTargetRolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this serializer can serialize the identifier for the element it deserializes.
		/// </summary>
		/// <value>true if the serializer serializes the element Ids.</value>
		public override bool SerializesId
		{
			get
			{
				// False, so no Id attribute is read or written for this link and its identity
				// comes only from its role players.
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether this serializer can serialize the relationship as full form.
		/// </summary>
		/// <value>true if the relationship serializer serializes full form.</value>
		public override bool UsesFullForm
		{
			get
			{
				// False, so the link is written in short form, with the DataMember nested directly
				// as the target role player; Read expects exactly that shape.
				return false;
			}
		}

#endregion
	}

	#endregion
}
