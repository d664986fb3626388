using System;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Serializer BusinessComponentHasBusinessMethodsSerializer for BusinessComponentHasBusinessMethods.
	/// </summary>
	public class BusinessComponentHasBusinessMethodsSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Constructor

		/// <summary>
		/// BusinessComponentHasBusinessMethodsSerializer constructor.
		/// </summary>
		public BusinessComponentHasBusinessMethodsSerializer()
		{
		}

		#endregion

		#region M:XmlTagName

		/// <summary>
		/// Element tag name for the serialization of 'BusinessComponentHasBusinessMethods'.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This must equal the tag stored in the file exactly. Matching in
				// InternalTryCreateInstance is case-sensitive, so
				// "BusinessComponentHasBusinessMethods" would not be recognised.
				return "businessComponentHasBusinessMethods";
			}
		}
		#endregion

		#region F:derivedClasses
		/// <summary>
		/// Built lazily on the first tag that does not match XmlTagName, then reused for the life
		/// of this serializer instance. It is null until then.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		#endregion

		#region F:derivedClassMonikers
		/// <summary>
		/// Built lazily on the first moniker tag lookup that does not match, then reused. It is
		/// null until then.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion

		#region M:Read

		/// <summary>
		/// The domain relationship deserializer
		/// </summary>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			// Debug.Assert is compiled out of release builds, so the explicit throw is what guards
			// null arguments there.
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");

			// Read the element-relationship's properties from attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// If reading attributes marked the context as failed, no children are read. The skip
			// below still runs, so the reader always ends past this element.
			if (!serializationContext.Result.Failed)
			{
				// A self-closing element has no child, so it cannot carry the required target role
				// player.
				if (!reader.IsEmptyElement)
				{
					// Move to the first child of this element-relationship
					SerializationUtilities.SkipToFirstChild(reader);
					// Read the target role-player from the target child element
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Read any additional child elements
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							// The element is still on the reader after ReadElements, so it was not
							// consumed. It is reported as a warning rather than failing the load.
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader); // Skip the unrecognized element
						}
					}
				}
				else
				{
					// We got no target role-player, that's bad because a null value of target role-player violates a lower bound constraint which is not recoverable.
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, nameof(BusinessComponentHasBusinessMethods));
				}
			}
			// This runs on every path: success, failure, or an empty element. It leaves the reader
			// past this element so the caller's loop sees the next sibling.
			SerializationUtilities.Skip(reader); // Skip to the end of this element-relationship element
		}

		/// <summary>
		/// Read the target role-player from child element.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance. </param>
		/// <param name="element">The model element being read.</param>
		/// <param name="reader">The XmlReader object to read serialized data from.</param>
		/// <exception cref="Microsoft.VisualStudio.Modeling.SerializationException">If read failed.</exception>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			// Stays null unless a child is created. The check after the loop relies on that to
			// report a missing target.
			global::Microsoft.VisualStudio.Modeling.ModelElement childElement = null;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(Method.DomainClassId);
			// The Method serializer must be registered in the directory. Without it,
			// TryCreateInstance below throws NullReferenceException in release builds.
			global::System.Diagnostics.Debug.Assert(childSerializer != null, "Cannot find serializer for Method!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// Returns null when the current tag is neither this Method tag nor the tag of a
				// non-abstract class derived from Method. That null result is what lets this loop
				// report and skip stray children until a usable target is found.
				childElement = childSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (childElement != null)
				{
					// The placeholder target role is replaced before the child's own content is
					// read. If the child's Read later fails, the link still points at the partly
					// read element.
					DomainRoleInfo.SetRolePlayer(element as Microsoft.VisualStudio.Modeling.ElementLink, BusinessComponentHasBusinessMethods.MethodDomainRoleId, childElement);
					// Looked up by the created element's actual class rather than by Method. A
					// derived class found through the tag table is then read by its own
					// serializer.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer deserializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(deserializer != null, "Cannot find serializer for " + childElement.GetDomainClass().Name + "!");
					deserializer.Read(serializationContext, childElement, reader);
					// Only the first child that can be created becomes the target. The reader is
					// left after it, so any later siblings are handled by the caller's
					// additional-element loop.
					break; // We got the target role-player, jump out of the loop
				}
				else
				{
					// Cannot create a target role-player instance, we can use this chance to try reading the next child if it is not too late.
					// Because any model elements excepting the target role-player are optional.
					SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader); // Skip the unrecognized element
				}
			}
			// This is still null when no child could be created. That covers an end tag reached
			// first, a context that had already failed, or every child being skipped as
			// unrecognised.
			if (childElement == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, nameof(BusinessComponentHasBusinessMethods));
			}
		}
		/// <summary>
		/// Read the element-relationship's properties from attributes
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance. </param>
		/// <param name="element">The model element being read.</param>
		/// <param name="reader">The XmlReader object to read serialized data from.</param>
		/// <exception cref="Microsoft.VisualStudio.Modeling.SerializationException">If read failed.</exception>
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Read any additional child elements.
		/// </summary>
		/// <remarks>
		/// Override this method (and call the base method first) if you need to read additional child elements
		/// and these child elements are DIFFERENT from the relationship owner's custom child elements.
		/// In general, this method can NOT be used to read the custom child elements of the relationship owner.
		/// </remarks>
		/// <param name="serializationContext">The in-use serialization context instance. </param>
		/// <param name="element">The model element being read.</param>
		/// <param name="reader">The XmlReader object to read serialized data from.</param>
		/// <exception cref="Microsoft.VisualStudio.Modeling.SerializationException">If read failed.</exception>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}
		#endregion

		#region M:TryCreateInstance
		/// <summary>
		/// Create an instance of this class from the outside context of a serialization process.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance. </param>
		/// <param name="reader">The XmlReader object to read serialized data from.</param>
		/// <param name="partition">The partition that will host the newly to-be-created model element.</param>
		/// <exception cref="Microsoft.VisualStudio.Modeling.SerializationException">If creation failed.</exception>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			// With false, the element's own tag is accepted as well as the tags of derived
			// classes.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		#endregion

		#region M:TryCreateDerivedInstance
		/// <summary>
		/// Create an instance of this class from the outside context of a serialization process.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance. </param>
		/// <param name="reader">The XmlReader object to read serialized data from.</param>
		/// <param name="partition">The partition that will host the newly to-be-created model element.</param>
		/// <exception cref="Microsoft.VisualStudio.Modeling.SerializationException">If creation failed.</exception>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			// With true, only tags of derived classes are accepted. A tag equal to XmlTagName then
			// goes through the derived table, where it only matches if a derived serializer
			// reports the same tag.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			global::Microsoft.VisualStudio.Modeling.ModelElement modelElement = null;
			// Returns null without reading anything when the context has failed, the reader is at
			// end of file, or it is not positioned on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string nodeName = reader.LocalName;
				// The comparison is case-sensitive, using current-culture rules, and looks at the
				// local name only, so any namespace prefix is ignored.
				if (!derivedTypesOnly && string.Compare(nodeName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					modelElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is filled once and then kept. Classes registered after the first
					// lookup are not seen by this instance.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(this.derivedClasses != null);
					DomainClassInfo derivedClass = null;
					// An unknown tag is not an error here. The method returns null, and the caller
					// decides whether to report and skip the element.
					if (this.derivedClasses.TryGetValue(nodeName, out derivedClass))
					{
						// Entries are never added with a null value, so this check only guards
						// against a table filled some other way.
						if (derivedClass != null)
						{
							// The derived class's serializer must itself derive from this
							// serializer. Otherwise the cast yields null, and the assert below is
							// the only signal, in debug builds only.
							BusinessComponentHasBusinessMethodsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as BusinessComponentHasBusinessMethodsSerializer;
							global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
							modelElement = serializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}
			return modelElement;
		}

		/// <summary>
		/// Create an instance of BusinessComponentHasBusinessMethods with placeholder role-players.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance.</param>
		/// <param name="reader">The XmlReader object to read serialized data from.</param>
		/// <param name="partition">The partition that will host the newly created model element.</param>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Neither role player is known when the opening tag is read. The target placeholder is
			// replaced in ReadTargetRolePlayer once the child element has been created.
			Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments = new Microsoft.VisualStudio.Modeling.RoleAssignment[2];
			roleAssignments[0] = Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(BusinessComponentHasBusinessMethods.BusinessComponentDomainRoleId);
			roleAssignments[1] = Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(BusinessComponentHasBusinessMethods.MethodDomainRoleId);
			// The link is created in the given partition, so it belongs to the same store as the
			// element that owns it.
			return new BusinessComponentHasBusinessMethods(partition, roleAssignments);
		}

		/// <summary>
		/// Constructs the lookup table of derived classes of this domain relationship class. The table can be used to quickly find the serializer for a given tag name.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance.</param>
		/// <param name="domainDataDirectory">The domain data directory of the model to which this domain relationship class belongs.</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// This must only be called while the table is still null. A second call would replace
			// the cached table.
			global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			// Case-sensitive
			this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			// The class id is the link's own, so AllDescendants lists only classes derived from
			// BusinessComponentHasBusinessMethods.
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(BusinessComponentHasBusinessMethods.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
				{
					System.Type implType = derivedClass.ImplementationClass;
					// Abstract classes cannot be created, so their tags are never put in the
					// table. Such a tag therefore makes InternalTryCreateInstance return null.
					if (!implType.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedSerializer != null)
						{
							string derivedXmlTagName = derivedSerializer.XmlTagName;
							// Classes whose serializer reports an empty tag cannot be found by
							// name, so they are left out.
							if (!string.IsNullOrEmpty(derivedXmlTagName))
							{
								// The name of the DomainClass should be unique in one model, but let's verify this anyway.
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(derivedXmlTagName));
								// Dictionary.Add throws ArgumentException on a duplicate key. In
								// release builds, where the assert is compiled out, two derived
								// classes with the same tag fail here.
								derivedClasses.Add(derivedXmlTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion

		#region M:TryCreateMonikerInstance
		/// <summary>
		/// Create an instance of this class from the outside context of a serialization process.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance.</param>
		/// <param name="reader">The XmlReader object to read serialized data from.</param>
		/// <param name="sourceRolePlayer">The owner of the element-relationship.</param>
		/// <param name="relDomainClassId">The guid of the relationship of which we are to create the moniker.</param>
		/// <param name="partition">The partition that will host the newly to-be-created moniker instance.</param>
		/// <exception cref="Microsoft.VisualStudio.Modeling.SerializationException">If creation failed.</exception>
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			global::Microsoft.VisualStudio.Modeling.Moniker modelElementMoniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string nodeName = reader.LocalName;
				// MonikerTagName is always empty here, while an element's local name is never
				// empty. So this branch never matches, and every lookup goes through the derived
				// moniker table.
				if (string.Compare(nodeName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					modelElementMoniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// The table is filled once, on first use, and then kept for this serializer
					// instance.
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (this.derivedClassMonikers.TryGetValue(nodeName, out derivedClass))
					{
						if (derivedClass != null)
						{
							BusinessComponentHasBusinessMethodsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as BusinessComponentHasBusinessMethodsSerializer;
							global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
							modelElementMoniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}
			return modelElementMoniker;
		}

		/// <summary>
		/// Create an instance of this class from the moniker.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance.</param>
		/// <param name="reader">The XmlReader object to read serialized data from.</param>
		/// <param name="sourceRolePlayer">The owner of the element-relationship.</param>
		/// <param name="relDomainClassId">The guid of the relationship of which we are to create the moniker.</param>
		/// <param name="partition">The partition that will host the newly to-be-created moniker instance.</param>
		/// <exception cref="Microsoft.VisualStudio.Modeling.SerializationException">If creation failed.</exception>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Constructs the lookup table of derived classes' monikers of this domain relationship class. The table can be used to quickly find the serializer for a given tag name.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance.</param>
		/// <param name="domainDataDirectory">The domain data directory of the model to which this domain relationship class belongs.</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			// Same case-sensitive comparison as the element table, so tag lookups behave alike for
			// elements and monikers.
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(BusinessComponentHasBusinessMethods.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDescendants)
				{
					// Unlike the element table, abstract classes are not filtered out here. Any
					// derived class whose serializer reports a non-empty moniker tag is listed.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null)
					{
						string derivedMonikerTagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedMonikerTagName))
						{
							// The name of the DomainClass should be unique in one model, but let's verify this anyway.
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(derivedMonikerTagName));
							// A duplicate moniker tag makes Add throw ArgumentException when the
							// assert is compiled out.
							derivedClassMonikers.Add(derivedMonikerTagName, derivedClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// The tag name of the moniker for this domain relationship class.
		/// This is an empty string because we don't support monikerization of element-relationships.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty string means that domain relationship instances are not monikerizable.
				return string.Empty;
			}
		}

		/// <summary>
		/// The name of the moniker attribute for this domain relationship class.
		/// This is an empty string because we don't support monikerization of element-relationships.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Kept empty to match MonikerTagName, since these links are not referenced by
				// moniker.
				return string.Empty;
			}
		}
		#endregion

		#region M:WriteMoniker
		/// <summary>
		/// Write the moniker element.
		/// </summary>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Nothing is written to the writer. The context only receives a message that the link
			// cannot be referenced.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, nameof(BusinessComponentHasBusinessMethods));
		}
		#endregion

		#region M:Write

		/// <summary>
		/// Write the domain relationship instance to the file.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance. </param>
		/// <param name="element">The model element to serialize.</param>
		/// <param name="writer">The XmlWriter object to write serialized data to.</param>
		/// <exception cref="Microsoft.VisualStudio.Modeling.SerializationException">If write failed.</exception>
		/// <param name="rootElementSettings">Object to write the settings in </param>

		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new System.NotSupportedException();
		}


		/// <summary>
		/// Custom serializer extension point: write the properties into attributes.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance.</param>
		/// <param name="element">The model element to serialize.</param>
		/// <param name="writer">The XmlWriter object to write serialized data to.</param>
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Custom serializer extension point: write additional sub-elements.
		/// </summary>
		/// <param name="serializationContext">The in-use serialization context instance.</param>
		/// <param name="element">The model element to serialize.</param>
		/// <param name="writer">The XmlWriter object to write serialized data to.</param>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}
		#endregion

		#region M:CalculateQualifiedName
		/// <summary>
		/// Calculate the qualified name for a model element.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The model element.</param>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			BusinessComponentHasBusinessMethods relInstance = element as BusinessComponentHasBusinessMethods;
			global::System.Diagnostics.Debug.Assert(relInstance != null, "Expecting an instance of BusinessComponentHasBusinessMethods!");
			// The link has no name of its own, so it borrows the qualified name of its source
			// business component. For example, a component named "Orders" gives the link that same
			// qualified name.
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = relInstance.BusinessComponent;
			if (sourceRolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				// This delegates to the serializer of the source's actual class, so derived
				// component classes supply their own naming.
				return serializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			else
			{
				// A link whose source role player is not set yet, for example one still holding
				// placeholders, yields an empty name rather than an exception.
				return string.Empty;
			}
		}
		#endregion

		#region M:GetMonikerQualifier

		/// <summary>
		/// Get the moniker qualifier for an element of this class.
		/// </summary>
		/// <param name="directory">The serializer directory.</param>
		/// <param name="element">The ModelElement to get moniker qualifier for.</param>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			BusinessComponentHasBusinessMethods relInstance = element as BusinessComponentHasBusinessMethods;
			global::System.Diagnostics.Debug.Assert(relInstance != null, "Expecting an instance of BusinessComponentHasBusinessMethods!");
			// The qualifier is taken from the source business component, for the same reason as
			// the qualified name.
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = relInstance.BusinessComponent;
			if (sourceRolePlayer != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			else
			{
				// An empty qualifier is returned when the source role player is not set.
				return string.Empty;
			}
		}
		#endregion

		#region P:SerializesId
		/// <summary>
		/// Id of instances of this class will not be serialized.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No id attribute is written or expected for this link. It is identified only
				// through its position under the owning business component.
				return false;
			}
		}
		#endregion

		#region P:UseFullForm
		/// <summary>
		/// UsesFullForm is only meaningful and actually used when monikerization is supported, i.e. - MonikerTagName is non-empty string.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// Only meaningful when MonikerTagName is non-empty. It is always empty here, so
				// this value has no effect.
				return false;
			}
		}
		#endregion
	}
}
