namespace Norderio.Sculpture
{
	#region CustomMethodHasParametersSerializer class
	
	/// <summary>
	/// Custom Xml serializer for DomainRelationship CustomMethodHasParameters.
	/// </summary>
	public class CustomMethodHasParametersSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		/// <summary>
		/// Maps the XML tag of each concrete descendant relationship to its class info. It is null
		/// until the first lookup that misses the exact tag.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of descendants to their class info. It is built lazily on the
		/// first moniker lookup.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// CustomMethodHasParametersSerializer Constructor
		/// </summary>
		public CustomMethodHasParametersSerializer()
		{
		}
		
		/// <summary>
		/// Gets the XML tag name for this element.
		/// </summary>
		public override string/*!*/ XmlTagName
		{
 			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return @"customMethodHasParameters";
			}
		}
		
		/// <summary>
		/// Gets the XML tag name of the moniker element that represents this element
		/// when it is the target of a cross-model relationship.
		/// </summary>
		public override string MonikerTagName
		{
 			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty means this link has no moniker element form; the derived moniker table
				// relies on this to leave the class out.
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Gets the name of the attribute in the moniker element where the xml serializer stores the
		/// moniker string of this element.
		/// </summary>
		public override string MonikerAttributeName
		{
 			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		
		#region Read methods
		/// <summary>
		/// Read an instance of the domain class from the XML file. This method calls various methods
		/// in this class to carry out the following tasks:
		///     * Read properties (from attributes)
		///     * Read roles (from nested elements) - thereby creating the actual instances of any embedded
		///       elements encountered
		///     
		/// Note that this method does not create the root instance. That is done in TryCreateInstance.
		/// 
		/// Subclasses may override the protected methods to customize or change the traversal/data accessing
		/// done by this class.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="element">The element this method should read data into.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			
			// Once the result has failed, the body is not read; the final Skip still moves past
			// it.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					
					// The first child must be the parameter element. It is read before any other
					// children, so a leading element of another kind is reported and skipped by
					// ReadTargetRolePlayer rather than by the loop below.
					ReadTargetRolePlayer(serializationContext, element, reader);


					// Each pass gives ReadElements a chance to consume children; anything it
					// leaves on an element is reported and skipped, so the loop always advances
					// and stops on the end tag, end of file or a failed result.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!(serializationContext.Result.Failed) && !(reader.EOF) && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
                    // An empty link element has no parameter child, so the relationship cannot be
                    // completed and is reported as dangling.
                    SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "CustomMethodHasParameters");
				}
			}
			
			// Skip runs on every path, including failure. It moves the reader past this link's end
			// tag so the caller resumes at the next sibling.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Read the role players embedded on the link by using the XmlSerializers for the elements.
		/// This also creates the link itself
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation</param>
		/// <param name="element">The element to read serialized data into.</param>
		/// <param name="reader">The reader to use to read the XML.</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			
			Microsoft.VisualStudio.Modeling.ModelElement parameter = null;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parameterSerializer = serializationContext.Directory.GetSerializer(Parameter.DomainClassId);
			System.Diagnostics.Debug.Assert(parameterSerializer != null, "Cannot find serializer for Parameter!");
			// The loop skips unrecognised elements one at a time until a parameter is created.
			// Only the first parameter found is used, because of the break below; later siblings
			// are left for the loop in Read.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{                
				parameter = parameterSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (parameter != null)
				{
					// The parameter role is set before the parameter's own Read runs, so the link
					// is complete even if reading the parameter's content reports errors.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer((element as Microsoft.VisualStudio.Modeling.ElementLink), CustomMethodHasParameters.ParameterDomainRoleId, parameter);                                                                                                                                
					// The serializer is looked up by the concrete class of the created parameter,
					// not the Parameter base serializer used to create it, so a derived parameter
					// type reads its own properties and children.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer _parameterSerializer = serializationContext.Directory.GetSerializer(parameter.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(_parameterSerializer != null, "Cannot find serializer for " + parameter.GetDomainClass().Name + "!");
					_parameterSerializer.Read(serializationContext, parameter, reader);
					break;
				}
				SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}

			// If no parameter element was found at all, the link is reported as dangling. It still
			// exists with a placeholder parameter role, created in CreateInstance.
			if (parameter == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "CustomMethodHasParameters");
			}
		}
		
		/// <summary>
		/// Read all properties of this element from attributes
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="element">The element to read serialized data into.</param>
		/// <param name="reader">The reader to use to read the XML.</param>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}
		
		/// <summary>
		/// Reads all child elements from the current element
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="element">The element this method should read data into.</param>
		/// <param name="reader">The reader to use to read the XML.</param>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
		}
		
		/// <summary>
		/// Attempt to construct the element represented by this serializer (or any of its derived types) that
		/// is represented at the core of the given XmlReader.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="reader">The properly positioned XmlReader that will be at the beginning of the domain
		/// element that represents this element or some instance of one of its derived types.</param>
		/// <param name="partition">The partition that will contain the element.</param>
		/// <returns>
		/// For any return value other than null, the XmlReader must be moved to the EndElement that
		/// closes the element and its serialized reference.
		/// 
		/// In the case where the underlying serializer does not support the instance to be created, SerializationMessages
		/// should be reported, the reader should be positioned at the XmlElement that is unsatisfactory. The methods
		/// will return null.
		/// </returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");
			
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Attempt to construct the element represented by this serializer (or any of its derived types) that
		/// is represented at the core of the given XmlReader.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="reader">The properly positioned XmlReader that will be at the beginning of the domain
		/// element that represents this element or some instance of one of its derived types.</param>
		/// <param name="partition">The partition that will contain the element.</param>
		/// <returns>
		/// For any return value other than null, the XmlReader must be moved to the EndElement that
		/// closes the element and its serialized reference.
		/// 
		/// In the case where the underlying serializer does not support the instance to be created, SerializationMessages
		/// should be reported, the reader should be positioned at the XmlElement that is unsatisfactory. The methods
		/// will return null.
		/// </returns>
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");
			
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// Attempt to construct the element represented by this serializer (or any of its derived types) that
		/// is represented at the core of the given XmlReader.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="reader">The properly positioned XmlReader that will be at the beginning of the domain
		/// element that represents this element or some instance of one of its derived types.</param>
		/// <param name="partition">The partition that will contain the element.</param>
		/// <param name="derivedTypesOnly">If true, only derived (not exact) types will be considered</param>
		/// <returns>
		/// For any return value other than null, the XmlReader must be moved to the EndElement that
		/// closes the element and its serialized reference.
		/// 
		/// In the case where the underlying serializer does not support the instance to be created, SerializationMessages
		/// should be reported, the reader should be positioned at the XmlElement that is unsatisfactory. The methods
		/// will return null.
		/// </returns>
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localDomElemName = reader.LocalName;
				// The comparison is culture-sensitive and ordinal casing is not forced, matching
				// the dictionary comparer in the lookup table. With derivedTypesOnly set, even an
				// exact tag match falls through to the derived-class lookup.
				if (!derivedTypesOnly && string.Equals(localDomElemName, XmlTagName, System.StringComparison.CurrentCulture))
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on first use and then kept for the life of this
					// serializer instance. It reflects the serializers registered in the directory
					// at that moment.
					if (this.derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					System.Diagnostics.Debug.Assert(this.derivedClasses != null);
					
					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					// An unknown tag leaves element null without reporting anything. Per the
					// contract above, the caller is then responsible for reporting and for
					// positioning.
					if (this.derivedClasses.TryGetValue(localDomElemName, out domainClassInfo) && (domainClassInfo != null))
					{
						// Only serializers of this class or its subclasses are dispatched to; any
						// other serializer type yields null here, which the assert flags in debug
						// builds.
						CustomMethodHasParametersSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as CustomMethodHasParametersSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		
		/// <summary>
		/// Create an instance of the relationship class related to this serializer.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="reader">Current reader.</param>
		/// <param name="partition">Partition into which the instance must go.</param>
		/// <returns>Returns an instance of the domain element represented by the active class in the reader.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = @"This is by design; no alternative way to solve the vardump problem. Done as part of visual studio infrastructure")]
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both role players start as placeholders. The custom method role is filled by the
			// enclosing reader, and the parameter role by ReadTargetRolePlayer.
			Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments = new Microsoft.VisualStudio.Modeling.RoleAssignment[2] {
			 Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(CustomMethodHasParameters.CustomMethodDomainRoleId),
			 Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(CustomMethodHasParameters.ParameterDomainRoleId)};
			return new CustomMethodHasParameters(partition, roleAssignments);
		}

		/// <summary>
		/// Helper method that constructs a lookup table (dictionary) that will be used to 
		/// locate/match metaXML tags to their respective serializers. This is
		/// later used to by Read when a possible derived element is a candidate to be 
		/// deserialized.
		/// </summary>
		/// <param name="serializationContext">Current serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory from the current context.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			// CurrentCulture comparison keeps lookups consistent with the string.Equals checks in
			// InternalTryCreateInstance and TryCreateMonikerInstance.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainBaseClass = domainDataDirectory.GetDomainClass(CustomMethodHasParameters.DomainClassId);
			System.Diagnostics.Debug.Assert(domainBaseClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> descList = domainBaseClass.AllDescendants;
			if (descList != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo in descList)
				{
					System.Type implementation = domainClassInfo.ImplementationClass;
					// Abstract descendants are left out, since no instance of them can be created
					// from a tag.
					if (!implementation.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
						if (derivedSerializer != null)
						{
							string xmlTagName = derivedSerializer.XmlTagName;
							// Serializers without a tag name cannot be matched by any element, so
							// they are not entered. Two descendants with the same tag would make
							// Add throw; the assert catches this earlier in debug builds.
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
								this.derivedClasses.Add(xmlTagName, domainClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion //Read methods

		#region Moniker methods
		/// <summary>
		/// Attempt to read a domain element from a a serialized form in XmlReader. If
		/// the XmlReader is not positioned on a domain element of the type of this serializer
		/// or a domain element of a type derived from this serializer, then this
		/// method returns null. In circumstances where the reader is positioned
		/// on an element whose type is supported by this serializer and the element
		/// is improperly formed in some manner, SerializationMessages are reported
		/// and the reader is positioned on the XML element that is problematic.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="reader">The XmlReader to read the serialized data from.</param>
		/// <param name="sourceRolePlayer">The model element from which the element is sourced</param>
		/// <param name="relDomainClassId">The GUID of the relationship whose monikers are
		/// being processed</param>
		/// <param name="partition">The partition that will contain the element.</param>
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
				string localDomElemName = reader.LocalName;
				// MonikerTagName is empty here, and an element's local name is never empty, so
				// this branch is not taken for this class itself. Only derived serializers with a
				// moniker tag can match.
				if (string.Equals(localDomElemName, this.MonikerTagName, System.StringComparison.CurrentCulture))
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					if (this.derivedClassMonikers.TryGetValue(localDomElemName, out domainClassInfo) && (domainClassInfo != null))
					{
						CustomMethodHasParametersSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as CustomMethodHasParametersSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a Moniker instance of this type. This method is a dispatch
		/// function to drive the creation of an instance of the class that
		/// this class handles.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="reader">Current reader.</param>
		/// <param name="sourceRolePlayer">The model element from which the element is sourced</param>
		/// <param name="relDomainClassId">The GUID of the relationship whose monikers are
		/// being processed</param>
		/// <param name="partition">A partition, defaulting to null.
		/// If passed a value, the target will be created in the specified partition.</param>
		/// <returns>An instance of the moniker (of appropriate derived type) into the appropriate partition.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
		    // Short references to this link are not supported, so any path that reaches moniker
		    // creation for this exact class throws.
		    throw new System.NotSupportedException();
		}

		/// <summary>
		/// This function takes the serialized moniker data and constructs a final string form
		/// of the moniker with "::" separators where needed.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="element">The element to read serialized data into.</param>
		/// <param name="writer">The XmlWriter that contains the data to be deserialized.</param>
		/// <param name="sourceRolePlayer">The model element from which the element is sourced</param>
		/// <param name="relSerializer">The serializer for the relationship on whose layout the
		/// monikerized element is to be written. This will be null 
		/// if the moniker is not present on the relationship.</param>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// The element does not have a moniker attribute name
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CustomMethodHasParameters");
			return;
		}

		/// <summary>
		/// Helper method that constructs a lookup table (dictionary) that will be used when a 
		/// moniker tag is read in. This
		/// allows the serializer to locate the corresponding domain class from the
		/// collection of possible types.
		/// </summary>
		/// <param name="serializationContext">Current serialization context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory from the current context.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			// The comparer uses CurrentCulture, the same as the tag comparisons, so a tag found
			// here would also match in TryCreateMonikerInstance.
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainBaseClass = domainDataDirectory.GetDomainClass(CustomMethodHasParameters.DomainClassId);
			System.Diagnostics.Debug.Assert(domainBaseClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> descList = domainBaseClass.AllDescendants;
			if (descList != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo in descList)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id);
					if (derivedSerializer != null)
					{
						string monikerTagName = derivedSerializer.MonikerTagName;
						// The class itself contributes nothing to this table because its
						// MonikerTagName is empty. The table may therefore be empty, in which case
						// every tag misses.
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
							this.derivedClassMonikers.Add(monikerTagName, domainClassInfo);
						}
					}
				}
			}
		}
		#endregion //Moniker-serialization methods

		#region Write methods

		/// <summary>
		/// Generate the Xml needed to represent the domain element in a serialized form.
		/// <remarks>
		/// This method allows the rootElementSettings parameter to take on a value of null. In that case,
		/// the serializer only serializes the element and its children and does not serialize any root element
		/// tags or other information that is required when writing out models to XML.
		/// 
		/// If a non-null value is passed in, the following actions are taken:
		///   1. A root XML element is written out during a model write operation. This element is
		///      the serialization of the ModelRoot instance of the current model (registered with
		///      serializationContext). The rootElementSettings determine the XML tag and XML namespace
		///      to be used in the XML model file. The rootElementSettings also determine whether the 
		///      ModelRoot is the only root element, or whether the ModelRoot needs to be embedded in an
		///      enclosing container element.
		///   2. At the end of an entire model write operation, a set of cross-model links is written out to the
		///      model file. This operation uses MonikerAttributeName and MonikerTagName to determine which elements
		///      to scan for the cross-model relationships. This information  in the serializers of various domain
		///      classes.
		/// </remarks>
		/// 
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the serialization operation.</param>
		/// <param name="element">The domain element to serialize.</param>
		/// <param name="writer">The serialized data will be added to this XmlWriter.</param>
		/// <param name="rootElementSettings">
		/// An instance of the RootElementSettings struct giving the settings for the root element.
		/// </param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
		    // Writing this link is not supported; any save that reaches this serializer throws.
		    throw new System.NotSupportedException();
		}
		
		/// <summary>
		/// Write all the properties of the element as XML attributes
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="element">The domain element to serialize.</param>
		/// <param name="writer">The serialized data will be added to this XmlWriter.</param>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Write all the child elements of the current element.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext used for the deserialization operation.</param>
		/// <param name="element">The domain element to serialize.</param>
		/// <param name="writer">The serialized data will be added to this XmlWriter.</param>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
		}
		#endregion // Write methods

		#region Other methods
		/// <summary>
		/// Returns a domain defined identifier of the supplied Element.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory for this serializer.</param>
		/// <param name="element">Current domain Element.</param>
		/// <returns></returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			CustomMethodHasParameters customMethodHasParameters = element as CustomMethodHasParameters;
			System.Diagnostics.Debug.Assert(customMethodHasParameters != null, "Expecting an instance of CustomMethodHasParameters!");
			// The link's qualified name is taken from its custom method. A link without a custom
			// method gets an empty string rather than an exception.
			Microsoft.VisualStudio.Modeling.ModelElement customMethodRolePlayer = customMethodHasParameters.CustomMethod;
			if (customMethodRolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer customMethodSerializer = directory.GetSerializer(customMethodRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(customMethodSerializer != null, "Cannot find serializer for " + customMethodRolePlayer.GetDomainClass().Name + "!");
				return customMethodSerializer.CalculateQualifiedName(directory, customMethodRolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// When overridden in a derived class, returns the reference moniker portion of the defined identifier for the supplied Element.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory for this serializer.</param>
		/// <param name="element">Current domain Element.</param>
		/// <returns>Reference moniker portion of the domain defined identifier of the model element.</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			CustomMethodHasParameters customMethodHasParameters = element as CustomMethodHasParameters;
			System.Diagnostics.Debug.Assert(customMethodHasParameters != null, "Expecting an instance of CustomMethodHasParameters!");
			// As in CalculateQualifiedName, the qualifier comes from the custom method, and is
			// empty when none is attached.
			Microsoft.VisualStudio.Modeling.ModelElement customMethodRolePlayer = customMethodHasParameters.CustomMethod;
			if (customMethodRolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer customMethodSerializer = directory.GetSerializer(customMethodRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(customMethodSerializer != null, "Cannot find serializer for " + customMethodRolePlayer.GetDomainClass().Name + "!");
				return customMethodSerializer.GetMonikerQualifier(directory, customMethodRolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// This serializer does not serialize the Id attribute value of the model element.
		/// </summary>
		public override bool SerializesId
		{
			get 
			{
				// No Id attribute is read or written, so a link loaded from the file gets a new
				// identity.
				return false;
			}
		}
 
		/// <summary>
		/// This serializer does not use the full form when writing moniker strings.
		/// </summary>
		/// <value><c>true</c> if [uses full form]; otherwise, <c>false</c>.</value>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
		#endregion //Other methods
	}
	#endregion //CustomMethodHasParametersSerializer class
}
