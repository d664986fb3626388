namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializer MethodHasParametersSerializer for relationship MethodHasParameters.
	/// </summary>
	public class MethodHasParametersSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Filled lazily on first use and kept for the life of this serializer. Maps XML tag names
		/// of concrete derived relationship classes to their class info.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Same lazy pattern as derivedClasses, but keyed by moniker tag names. Because only
		/// non-empty names are added, a class that writes no moniker tag never appears here.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Constructor.
		/// </summary>
		public MethodHasParametersSerializer()
		{
		}

		/// <summary>
		/// XML tag name for relationship MethodHasParameters.
		/// </summary>
		public override string XmlTagName
		{
			// Keeps the debugger from stepping into this constant getter.
			[System.Diagnostics.DebuggerStepThrough]
			get { return "methodHasParameters"; }
		}

		/// <summary>
		/// Moniker tag name for relationship MethodHasParameters.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Moniker attribute name for relationship MethodHasParameters.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// Deserializes an element from XML.
		/// </summary>
		/// <returns>None.</returns>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			// Release builds skip Debug.Assert, so the explicit check still throws on null there.
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");

			// Read attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read child elements, if not already at end.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Moves into the link's content. The first child must be the embedded
					// parameter, which is why ReadTargetRolePlayer runs before any other child is
					// considered.
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Read the target child element.
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Any element left after the parameter goes to ReadElements. Whatever that
					// leaves in place is reported as unexpected and skipped, so each pass consumes
					// at least one element and the loop ends at the closing tag, at end of file or
					// on failure.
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
				else
				{
					// A self-closing link tag has no room for the embedded parameter, so the link
					// is reported as dangling instead of being read.
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "MethodHasParameters");
				}
			}
			// Always called, on every path including failure and empty elements, so the reader
			// ends up past this link's element and the caller resumes at the next sibling rather
			// than inside a half-read element.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

			/// <summary>
		/// Read the target child element from XML.
		/// Is called by Read method for non-embedding relationships only.
		/// </summary>
		/// <returns>None.</returns>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");

			Microsoft.VisualStudio.Modeling.ModelElement targetElement = null;

			// Get target serializer
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(Parameter.DomainClassId);
			// A null serializer is caught only by this assertion in debug builds. In release
			// builds the loop below would throw on the first element.
			System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for Parameter!");

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Create instance from XML, could be more than one type.
				targetElement = targetSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetElement != null)
				{
					// Set target role player
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as Microsoft.VisualStudio.Modeling.ElementLink, MethodHasParameters.ParameterDomainRoleId, targetElement);
					// Find a matching serializer
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer matchingSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(matchingSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
					// Read target element data
					matchingSerializer.Read(serializationContext, targetElement, reader);
					// Only the first recognised child becomes the parameter. Later children are
					// left for the caller's loop in Read, where they are reported as unexpected.
					break;
				}
				else
				{
					// An element the parameter serializer does not recognise is reported and
					// skipped, so the search moves on to the next sibling. If no child is
					// recognised, the link is reported as dangling below.
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// Still null when the loop ends on failure, end of file or a non-element node before
			// any parameter was created, as well as when every child was unrecognised.
			if (targetElement == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "MethodHasParameters");
			}
		}
		
		/// <summary>
		/// Read the attributes from XML.
		/// </summary>
		/// <returns>None.</returns>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}
		
		/// <summary>
		/// Read the child elements, if it has any, from XML.
		/// </summary>
		/// <returns>None.</returns>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}

		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");
			// Passing false lets the base tag create this exact relationship as well as its
			// derived classes.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Create an instance from XML.
		/// </summary>
		/// <returns>Return the instance read, or <c>null</c> if the current XML element is not recognized.</returns>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");
			// Only derived classes are considered. The cast yields null if the created element is
			// not an ElementLink.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// Helper method to create an instance from XML.
		/// </summary>
		/// <returns>Return the instance read, or <c>null</c> if the current XML element is not recognized.</returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement element = null;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// Tag names are compared with current-culture rules, matching the comparer used
				// for the derived-class tables. With derivedTypesOnly true, a tag naming this
				// exact relationship is not created here and is only looked up among derived
				// classes.
				if (!derivedTypesOnly && string.Compare(elementName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Construct the lookup table of derived classes only once when needed
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass = null;
					// An unknown tag leaves element null, which tells the caller that the current
					// XML element is not a MethodHasParameters link.
					if (derivedClasses.TryGetValue(elementName, out derivedDomainClass) && derivedDomainClass != null)
					{
						MethodHasParametersSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as MethodHasParametersSerializer;
						System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedDomainClass.Name + "!");
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
				// The loop body runs at most once. The while form only guards against failure, end
				// of file and non-element nodes before reading LocalName.
				break;
			}
			return element;
		}

		/// <summary>
		/// Helper method to create an instance of the custom type and connect it to the placeholders.
		/// </summary>
		/// <returns>None.</returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both roles start as placeholders because the method and parameter are not known when
			// the link tag is first seen. The parameter role is filled in later by
			// ReadTargetRolePlayer.
			return new MethodHasParameters(partition,
				Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(MethodHasParameters.MethodDomainRoleId),
				Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(MethodHasParameters.ParameterDomainRoleId));
		}

		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			// Current-culture comparison matches the one used when reading element names.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			// Derived classes are taken from the domain data directory of the partition being
			// read.
			Microsoft.VisualStudio.Modeling.DomainClassInfo relationshipInfo = domainDataDirectory.GetDomainClass(MethodHasParameters.DomainClassId);
			System.Diagnostics.Debug.Assert(relationshipInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedTypes = relationshipInfo.AllDescendants;
			if (derivedTypes != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedType in derivedTypes)
				{
					System.Type implClass = derivedType.ImplementationClass;
					// Abstract classes cannot be instantiated from XML, so they get no tag entry.
					if (!implClass.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedType.Id);
						if (derivedSerializer != null)
						{
							string tagName = derivedSerializer.XmlTagName;
							// Derived serializers that return an empty tag name are left out, so
							// an empty key never reaches the table.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Two derived classes sharing one tag name would make Add throw,
								// so tag names must be unique among concrete descendants.
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, derivedType);
							}
						}
					}
				}
			}
		}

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

			Microsoft.VisualStudio.Modeling.Moniker tryCreateMonikerInstanceReturn = null;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// MonikerTagName is empty for this relationship, so a real element name matches
				// here only if it is also empty.
				if (string.Compare(elementName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					tryCreateMonikerInstanceReturn = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Construct the lookup table of derived classes only once when needed
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedDomainClass = null;
					if (derivedClassMonikers.TryGetValue(elementName, out derivedDomainClass) && derivedDomainClass != null)
					{
						MethodHasParametersSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id) as MethodHasParametersSerializer;
						System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedDomainClass.Name + "!");
						// The derived class's own CreateMonikerInstance is used. The version in
						// this class always throws NotSupportedException.
						tryCreateMonikerInstanceReturn = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
				break;
			}
			return tryCreateMonikerInstanceReturn;
		}

		/// <summary>
		/// Helper method to create an instance of the custom type and connect it to the placeholders.
		/// </summary>
		/// <returns>None.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Links of this relationship are never written as references, so there is no moniker
			// form to read back.
			throw new System.NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo relationshipInfo = domainDataDirectory.GetDomainClass(MethodHasParameters.DomainClassId);
			System.Diagnostics.Debug.Assert(relationshipInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedTypes = relationshipInfo.AllDescendants;
			if (derivedTypes != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedType in derivedTypes)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedType.Id);
					if (derivedSerializer != null)
					{
						string monikerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Moniker tag names, like element tag names, must be unique among
							// derived serializers, or Add throws.
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, derivedType);
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Writes an element to XML.
		/// </summary>
		/// <returns>None.</returns>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports an error through the serialization context instead of throwing, so saving
			// continues and the problem is listed among the results.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "MethodHasParameters");
		}
		/// <summary>
		/// Writes an element to XML.
		/// </summary>
		/// <returns>None.</returns>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// A link is only written as part of its owning element's output, never as a root
			// element, so this entry point is not supported.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Writes the attributes to XML.
		/// </summary>
		/// <returns>None.</returns>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Write the child elements, if it has any, to XML.
		/// </summary>
		/// <returns>None.</returns>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		
		/// <summary>
		/// Writes an EDM qualified name for the target element to XML.
		/// </summary>
		/// <param name="directory">Specifies the directory to use to find serialization XML schema and settings.</param>
		/// <param name="element">Specifies the target element to find XML schema and settings from.</param>
		/// <returns>A string representing an EDM qualified name for XML.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			MethodHasParameters relationship = element as MethodHasParameters;
			System.Diagnostics.Debug.Assert(relationship != null, "Expecting an instance of MethodHasParameters!");
			// The qualified name is borrowed from the owning method. A link with no method yields
			// an empty string.
			Method rolePlayer = relationship.Method;
			if (rolePlayer != null)
			{
				// Get Role Player serializer.
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return rolePlayerSerializer.CalculateQualifiedName(directory, rolePlayer);
			}
			// An empty string is also returned when the method role has not been set yet, for
			// example while the link still holds placeholders.
			return string.Empty;
		}
		
		/// <summary>
		/// Writes the EDM Qualified Name of the target moniker. This is only called
		/// by the MonikerResolver if it cannot determine the identity of the referenced
		/// element.
		/// </summary>
		/// <param name="directory">Specifies the directory to use to find serialization XML schema and settings.</param>
		/// <param name="element">Specifies the target moniker to find XML schema and settings from.</param>
		/// <returns>A string representing an EDM qualified name for XML.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			MethodHasParameters relationship = element as MethodHasParameters;
			System.Diagnostics.Debug.Assert(relationship != null, "Expecting an instance of MethodHasParameters!");
			// Same delegation as CalculateQualifiedName: the method's serializer supplies the
			// qualifier, and an empty string is returned when no method is attached.
			Method rolePlayer = relationship.Method;
			if (rolePlayer != null)
			{
				// Get Role Player serializer.
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer rolePlayerSerializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(rolePlayerSerializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return rolePlayerSerializer.GetMonikerQualifier(directory, rolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// Indicates whether moniker deserialization or creation should check the model ID
		/// to determine whether the moniker points to an element moved from a different model.
		/// </summary>
		public override bool SerializesId
		{
			// Ids are not written for these links, so moniker handling does not check which model
			// an element came from.
			get { return false; }
		}
	
		/// <summary>
		/// Should files be written in the long form; e.g.,
		/// &lt;container&gt;&lt;child serializedId="someid"/&gt;&lt;/container&gt;	// long form
		/// &lt;container&gt;                                                           // summarized form
		/// Read should already handle both forms, so changing this should only break third party code
		/// that assumes one or the other.
		/// </summary>
		public override bool UsesFullForm
		{
			// The summarized form omits the serializedId child, leaving the embedded parameter as
			// the link's only content.
			get { return false; } // Differs from the default true
		}
	}
}
