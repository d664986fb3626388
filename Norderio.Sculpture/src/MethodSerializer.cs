#pragma warning disable 1591

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializer for Method
	/// </summary>
	public class MethodSerializer : ClassModelElementSerializer
	{
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor

		/// <summary>
		/// MethodSerializer Constructor
		/// </summary>
		public MethodSerializer()
			: base()
		{
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// The XML tag name associated with this element.
		/// </summary>
		public override string XmlTagName { [System.Diagnostics.DebuggerStepThrough] get { return "method"; } }
		
		/// <summary>
		/// The moniker element's XML tag.
		/// </summary>
		public override string MonikerTagName { [System.Diagnostics.DebuggerStepThrough] get { return "methodMoniker"; } }
		
		/// <summary>
		/// The moniker element's XML attribute name.
		/// </summary>
		public override string MonikerAttributeName { [System.Diagnostics.DebuggerStepThrough] get { return "name"; } }
		
		#endregion
		
		#region Read

		/// <summary>
		/// Reads the contents of an element from the specified XML stream.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element instance to read data into.  This element was already created by a previous call to TryCreateInstance().</param>
		/// <param name="reader">XmlReader to retrieve data from.</param>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Assert parameters are valid.
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			#endregion

			// Attributes are read before children, because the XmlReader can see the attributes
			// only while it is positioned on the start tag.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// If there are any reasons for aborting do that.
			if (!serializationContext.Result.Failed)
			{
				// A self-closing element such as <method name="x"/> has no children.
				// SkipToFirstChild must not run on it, because it would step into the following
				// sibling.
				if (!reader.IsEmptyElement)
				{
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// Each pass hands the current child to ReadElements. A child it did not
					// consume is reported and skipped below, so an unknown tag cannot stall the
					// loop. The loop stops on failure, at end of input, or at the first
					// non-element node, which is this element's end tag.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						// If the child element is a relationship, then it should be handled not ignored later.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// Raise the unrecognized element message and skip it.
							Sculpture.SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Moves past the unrecognized child so that the next pass sees the
							// next sibling. Without it the same element would be reported again
							// forever.
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Always runs, even when reading failed or the element was empty, so the reader ends
			// past this element's end tag and the caller's loop continues with the next sibling.
			// Removing it would leave the reader inside or on this element.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// This is the single place where we read attributes for the 
		/// element class or any derived classes
		/// </summary>
		/// <param name="serializationContext">The current context.</param>
		/// <param name="element">An newly created element to load attribute values into.</param>
		/// <param name="reader">An Xml reader positioned on the current element.</param>
		protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			Method instance = element as Method;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of Method");
			if (!serializationContext.Result.Failed)
			{
				// An absent attribute leaves ReturnValue at its default. The writer omits the
				// attribute when the value is null or empty, so such a value comes back as the
				// default and not as "".
				string stringValue = reader.GetAttribute("returnValue");
				if (stringValue != null)
				{
					System.String nativeValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue(Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(stringValue), out nativeValue))
					{
						instance.ReturnValue = nativeValue;
					}
					else
					{
						// A value that cannot be converted is reported as a warning and the
						// property is left unchanged. Loading then continues; the attribute alone
						// is dropped.
						Sculpture.SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "returnValue", typeof(System.String), stringValue); // Skip this attribute
					}
				}
			}
		}

		/// <summary>
		/// This is the single place where we read child elements for the 
		/// element class or any derived classes
		/// </summary>
		/// <param name="serializationContext">The current context.</param>
		/// <param name="element">An newly created element to load child element values into.</param>
		/// <param name="reader">An Xml reader positioned on the current element.</param>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// The base class reads its own child elements first. Because of this, the "parameters"
			// element must come after any child elements the base class writes, in the same order
			// WriteElements uses.
			base.ReadElements(serializationContext, element, reader);
			Method instance = element as Method;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of Method!");
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				ReadChildElements(serializationContext, instance, reader);
		}

		private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Method element, System.Xml.XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Only a "parameters" element is consumed here. Any other tag leaves the reader
				// where it is, so the Read loop reports it as unexpected.
				if (string.Compare(reader.LocalName, "parameters", System.StringComparison.CurrentCulture) == 0)
				{
					// <parameters/> means an empty list, and it is skipped whole. The writer never
					// emits it, because it writes the wrapper only when there is at least one
					// link.
					if (reader.IsEmptyElement)
					{
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else
					{
						Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

						ReadMethodHasParametersInstances(serializationContext, element, reader);

						// Moves past the </parameters> end tag once the per-parameter loop has
						// stopped on it.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Each child is first tried in short form, as a bare Parameter element that becomes an
		/// implicit link. If that fails it is tried in long form, as an explicit
		/// MethodHasParameters element. A child that matches neither is skipped silently, without a
		/// warning.
		/// </summary>
		private static void ReadMethodHasParametersInstances(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Method element, System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Parameter.DomainClassId);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for Parameter!");

				Parameter target = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Parameter;
				if (target != null)
				{
					// Explicit Relationship ...
					element.Parameters.Add(target);
					// The serializer is looked up again for the concrete class of the new
					// instance. A derived Parameter may have its own serializer that reads extra
					// attributes.
					serializer = serializationContext.Directory.GetSerializer(target.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + target.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, target, reader);
				}
				else
				{
					// Try long-hand then ...
					System.Type implicitType = typeof(MethodHasParameters);
					Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(MethodHasParameters.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
					System.Diagnostics.Debug.Assert(relSerializer != null, "Cannot find serializer for MethodHasParameters!");
					MethodHasParameters rel = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as MethodHasParameters;
					if (rel != null)
					{
						// When we find a long-hand relationship, first thing is to check whether it was serialized
						// in a shorter-hand manner since xml deserialization doesn't allow both...
						if (rel.GetType() == implicitType)
						{
							Sculpture.SculptureSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(MethodHasParameters));
						}
						// Explicit Relationship ...
						Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(rel, MethodHasParameters.MethodDomainRoleId, element);
						serializer = serializationContext.Directory.GetSerializer(rel.GetDomainClass().Id);
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + rel.GetDomainClass().Name + "!");
						serializer.Read(serializationContext, rel, reader);
					}
					else
					{
						// Neither form matched, so the element is dropped. The skip keeps the
						// while loop moving to the next sibling.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		#endregion

		#region TryCreateInstance

		/// <summary>
		/// See if this element matches the current xml char
		/// </summary>
		/// <param name="serializationContext">.</param>
		/// <param name="reader">xml reader.</param>
		/// <param name="partition"></param>
		/// <returns>The created element if matched, otherwise null.</returns>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.ModelElement rtnValue = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The comparison is ordinal in effect only for plain ASCII tags. It uses the
				// current culture, as does the lookup table, so both must stay on the same
				// comparer.
				if (string.Compare(localName, XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					rtnValue = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// run through derived types if no match found
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClasses != null);

					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						MethodSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as MethodSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						// CreateInstance is called on the derived serializer so that the derived
						// class is instantiated. Calling it on this serializer would always
						// produce a plain Method.
						rtnValue = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return rtnValue;
		}

		/// <summary>
		/// Creates a new Method in the given partition.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="reader"></param>
		/// <param name="partition"></param>
		/// <returns></returns>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Only constructs the element in the partition. Properties and children are filled
			// later by Read, which is given this same instance.
			return new Method(partition);
		}

		/// <summary>
		/// Given all derived types of Method construct
		/// a lookup table to get derived class info
		/// by xml tag
		/// </summary>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo myInfo = domainDataDirectory.GetDomainClass(Method.DomainClassId);
			System.Diagnostics.Debug.Assert(myInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedTypes = myInfo.AllDescendants;
			if (derivedTypes != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedInfo in derivedTypes)
				{
					System.Type derivedType = derivedInfo.ImplementationClass;
					// Abstract descendants cannot be instantiated, so they get no tag entry here.
					// The moniker table below does include them, because a reference can name any
					// class.
					if (!derivedType.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
						if (derivedSerializer != null)
						{
							string derivedTagName = derivedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(derivedTagName))
							{
								// Two descendants sharing a tag would make Add throw
								// ArgumentException. The assert only reports this in debug builds.
								System.Diagnostics.Debug.Assert(!(derivedClasses.ContainsKey(derivedTagName)));
								derivedClasses.Add(derivedTagName, derivedInfo);
							}
						}
					}
				}
			}
		}

		#endregion

		#region TryCreateMonikerInstance

		/// <summary>
		/// See if this element matches the current xml char
		/// </summary>
		/// <param name="serializationContext">.</param>
		/// <param name="reader">xml reader.</param>
		/// <param name="sourceRolePlayer">The relationship's source role player</param>
		/// <param name="relDomainClassId">The relationship being monikerized</param>
		/// <param name="partition">The partition for this part of the serialization</param>
		/// <returns>The created moniker if matched, otherwise null.</returns>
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

			Microsoft.VisualStudio.Modeling.Moniker rtnValue = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// For example, <methodMoniker name="/Model/Order/Save"/> matches here. A derived
				// moniker tag is looked up through the table below.
				if (string.Compare(localName, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					rtnValue = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// run through derived types if no match found
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);

					Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						MethodSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as MethodSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						rtnValue = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return rtnValue;
		}

		/// <summary>
		/// Overridable moniker creation method.
		/// </summary>
		/// <param name="serializationContext">.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="sourceRolePlayer">The relationship's source role player</param>
		/// <param name="relDomainClassId">The relationship being monikerized</param>
		/// <param name="partition">The partition for this part of the serialization</param>
		/// <returns>Moniker.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// A missing attribute yields null here. It is reported and null is returned, so the
			// reference is dropped rather than failing the whole load.
			string monikerText = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (monikerText == null)
			{
				Sculpture.SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}

			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			System.Diagnostics.Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			// Delegate to the method responsible for handling references over this relationship type
			Microsoft.VisualStudio.Modeling.Moniker retVal = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Method.DomainClassId, monikerText, partition.Store);
			// The source file, line and column are recorded so that a failed resolution can point
			// at the exact XML position. Line information exists only when the reader implements
			// IXmlLineInfo.
			retVal.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
			if (lineInfo != null)
			{
				retVal.Line = lineInfo.LineNumber;
				retVal.Column = lineInfo.LinePosition;
			}
			return retVal;
		}

		/// <summary>
		/// Given all derived types of Method construct
		/// a lookup table to get derived class info
		/// by xml tag
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo myInfo = domainDataDirectory.GetDomainClass(Method.DomainClassId);
			System.Diagnostics.Debug.Assert(myInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedTypes = myInfo.AllDescendants;
			if (derivedTypes != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedInfo in derivedTypes)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedInfo.Id);
					if (derivedSerializer != null)
					{
						string derivedTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedTagName))
						{
							System.Diagnostics.Debug.Assert(!(derivedClassMonikers.ContainsKey(derivedTagName)));
							derivedClassMonikers.Add(derivedTagName, derivedInfo);
						}
					}
				}
			}
		}
		#endregion

		#region Write

		/// <summary>
		/// Write the reference, using the relationship serializer as the source of the target link path,
		/// and the provided element hierarchy root.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element instance to get Moniker Path for.</param>
		/// <param name="writer">XmlWriter to write data to.</param>
		/// <param name="sourceRolePlayer">The relationship's source role player.</param>
		/// <param name="relSerializer">The relationship serializer that will provide the moniker writing mechanism.</param>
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
			string monikerText = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			// An empty moniker would be written as name="", and on reload that could not resolve
			// to any element. The assert only catches this in debug builds.
			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(monikerText));
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, monikerText);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the contents of an element into the specified XML stream.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element instance to write.</param>
		/// <param name="writer">XmlWriter to write data to.</param>
		/// <param name="rootElementSettings">Optional settings for a serialization element that is not represented as a ModelRootElement</param>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new System.ArgumentNullException("writer");

			// A namespace is emitted only when this element is written as a root element that has
			// a schema namespace. Nested methods inherit the namespace of their ancestors.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			WritePropertiesAsAttributes(serializationContext, element, writer);

			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// This is the single place where we write attributes for the 
		/// element class or any derived classes
		/// </summary>
		/// <param name="serializationContext">The current context..</param>
		/// <param name="element">The element to write attributes.</param>
		/// <param name="writer">XmlWriter pointed to the start of this element.</param>
		protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			Method instance = element as Method;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of Method");

			if (!serializationContext.Result.Failed)
			{
				string propertyValue = instance.ReturnValue;
				if (!serializationContext.Result.Failed)
					if (!string.IsNullOrEmpty(propertyValue)) writer.WriteAttributeString("returnValue", propertyValue);
			}
		}

		/// <summary>
		/// This is the single place where we write child elements for the 
		/// element class or any derived classes.
		/// </summary>
		/// <param name="serializationContext">The current context.</param>
		/// <param name="element">The element to write child elements.</param>
		/// <param name="writer">XmlWriter pointed to the start of this element.</param>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			Method instance = element as Method;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of Method!");

			if (!serializationContext.Result.Failed)
				WriteChildElements(serializationContext, instance, writer);
		}

		private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Method element, System.Xml.XmlWriter writer)
		{
			System.Collections.ObjectModel.ReadOnlyCollection<MethodHasParameters> luParameters = MethodHasParameters.GetLinksToParameters(element);
			// With no links the wrapper element is left out entirely. The reader treats a missing
			// "parameters" element as an empty list.
			if (!serializationContext.Result.Failed && luParameters.Count > 0)
			{
				writer.WriteStartElement("parameters");
				System.Type implicitType = typeof(MethodHasParameters);
				foreach (MethodHasParameters rel in luParameters)
				{
					// Stops at the first failure but still closes the wrapper below, so that the
					// written XML stays well formed.
					if (serializationContext.Result.Failed) break;
					// Long-hand
					if (rel.GetType() != implicitType)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(rel.GetDomainClass().Id);
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + rel.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, rel, writer);
					}
					// Short-hand
					else
					{
						Parameter subject = rel.Parameter;
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subject.GetDomainClass().Id);
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + subject.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, subject, writer);
					}
				}
				writer.WriteEndElement();
			}
		}
		#endregion
		
		#region Utility methods

		/// <summary>
		/// Calculate the standard Moniker Path string to the target model element.
		/// </summary>
		/// <param name="directory">Directory that holds the domain data for this dsl namespace.</param>
		/// <param name="element">The element for which to generate the serialized reference string.</param>
		/// <returns>String representation of the qualified reference path.</returns>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Assert parameters are valid
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			#endregion
			Method method = element as Method;
			System.Diagnostics.Debug.Assert(method != null, "Expecting an instance of Method!");
			// The method is identified by its Name alone. Two methods with the same name under one
			// parent therefore yield the same path, and a reference cannot tell them apart.
			string nameQuery = method.Name;

			string qualificationQuery = null;

			Microsoft.VisualStudio.Modeling.ModelElement embeddingRolePlayer = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(method);
			if (embeddingRolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + embeddingRolePlayer.GetDomainClass().Name + "!");
				qualificationQuery = serializer.CalculateQualifiedName(directory, embeddingRolePlayer);
			}
			// For example, a method "Save" with no embedding parent, or whose parent yields
			// nothing, gets "/Save".
			if (string.IsNullOrEmpty(qualificationQuery))
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", new object[] { nameQuery });
			// A parent path that is already fully qualified is used as it is. For example,
			// "/Model/Order" and "Save" give "/Model/Order/Save". Otherwise a leading slash is
			// added, so "Order" gives "/Order/Save".
			if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(qualificationQuery))
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", new object[] { qualificationQuery , nameQuery });
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", new object[] { qualificationQuery , nameQuery });
		}

		/// <summary>
		/// Call CalculateQualifiedName on all parents of this class instance
		/// to generate a reference path that the relationship serializer
		/// will qualify with a monikerization resolver.
		/// </summary>
		/// <param name="directory">Directory that holds the domain data for this dsl namespace.</param>
		/// <param name="element">element for which to generate the serialized reference string.</param>
		/// <returns>Serialized Reference String</returns>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Assert parameters are valid
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");
			#endregion
			Method method = element as Method;
			System.Diagnostics.Debug.Assert(method != null, "Expecting an instance of Method!");
			Microsoft.VisualStudio.Modeling.ModelElement embeddingRolePlayer = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(method);

			// The qualifier comes only from the embedding parent chain, and the method's own name
			// is not part of it. An element that is not embedded yields an empty qualifier.
			if (embeddingRolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + embeddingRolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, embeddingRolePlayer);
			}
			return string.Empty;
		}
		#endregion
	}
}
#pragma warning restore 1591
