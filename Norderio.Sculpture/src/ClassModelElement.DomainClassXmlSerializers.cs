namespace Norderio.Sculpture
{
	#region ClassModelElement DomainClass Xml serializer class

	/// <summary>
	/// Provides custom Xml serializer support for the ClassModelElement DomainClass.
	/// </summary>
	public partial class ClassModelElementSerializer : NamedElementSerializer
	{
		#region Member variables

		// The following member variables are used to cache a set of derived ClassModelElements.
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion // Member variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of ClassModelElementSerializer.
		/// </summary>
		public ClassModelElementSerializer()
		{ }
		#endregion // Constructors

		#region Xml serialization.

		/// <summary>
		/// See Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.XmlTagName.
		/// </summary>
		public override string XmlTagName
		{
			// This class has no tag names of its own; the empty values keep it out of the
			// derived-class tables.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is an abstract class with no concrete instances. Return an empty string.
				return string.Empty;
			}
		}

		/// <summary>
		/// See Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.MonikerTagName.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is an abstract class with no concrete instances. Return an empty string.
				return string.Empty;
			}
		}

		/// <summary>
		/// See Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.MonikerAttributeName.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is an abstract class with no concrete instances. Return an empty string.
				return string.Empty;
			}
		}

		/// <summary>
		/// See Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.Read.
		/// </summary>
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// This method is not supposed to be called when the class does not have a XmlTagName.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Reads classModelElement's properties from their XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to set properties on.</param>
		/// <param name="reader">XmlReader positioned on the element (if applicable) whose properties are to be read.</param>
		protected override void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			// Base properties are read first; if that fails, Result.Failed stops both reads below.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			ClassModelElement instanceOfClassModelElement = element as ClassModelElement;
			System.Diagnostics.Debug.Assert(instanceOfClassModelElement != null, "Expecting an instance of ClassModelElement");
			// Description
			if (!serializationContext.Result.Failed)
			{
				string descriptionAttributeValue = reader.GetAttribute("description");
				// An absent attribute leaves Description unchanged, while an empty attribute sets
				// it to an empty string.
				if (descriptionAttributeValue != null)
				{
					string descriptionPropertyValue;
					// The attribute is unescaped before conversion; if the value cannot be
					// converted it is reported as ignored and the property keeps its current
					// value.
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(descriptionAttributeValue), out descriptionPropertyValue))
					{
						instanceOfClassModelElement.Description = descriptionPropertyValue;
					}
					else
					{
						Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(
							serializationContext,
							reader,
							"description",
							typeof(string),
							descriptionAttributeValue);
					}
				}
			}
			// Comments
			if (!serializationContext.Result.Failed)
			{
				string commentsAttributeValue = reader.GetAttribute("comments");
				// As with description, an absent comments attribute leaves the property unchanged.
				if (commentsAttributeValue != null)
				{
					string commentsPropertyValue;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(commentsAttributeValue), out commentsPropertyValue))
					{
						instanceOfClassModelElement.Comments = commentsPropertyValue;
					}
					else
					{
						Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.IgnoredPropertyValue(
							serializationContext,
							reader,
							"comments",
							typeof(string),
							commentsAttributeValue);
					}
				}
			}
		}

		/// <summary>
		/// See Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.TryCreateInstance.
		/// </summary>
		/// <remarks>
		/// Checks whether the current Xml element represents a class derived from the current class.
		/// Calls the corresponding serializer's <see cref="Norderio.Sculpture.ClassModelElementSerializer.CreateInstance"/>
		/// method to create an instance of derived class.
		/// </remarks>
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			// Each argument is checked both by an assert for debug builds and by an exception for
			// release builds.
			if (serializationContext == null) throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException("partition");

			Microsoft.VisualStudio.Modeling.ModelElement createdElement = null;
			// For polymorphic class, the child serializer (such as FubarSerializer) will delegate the creation process to the base serializer
			// (such as ClassModelElementSerializer), and call the
			// TryCreateInstance method to create an instance of specific class. The current method will delagete the creation process
			// to a serializer corresponding to some derived class based on the current Xml element.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string xmlElementName = reader.LocalName;
				// The table is built on first use and then reused for this serializer instance, so
				// descendants must all be registered before the first read.
				if (derivedClasses == null)
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				System.Diagnostics.Debug.Assert(derivedClasses != null);

				Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
				// A tag with no entry returns null, which tells the caller that the element is not
				// any concrete descendant and that it must try another serializer.
				if (derivedClasses.TryGetValue(xmlElementName, out derivedClassInfo) && derivedClassInfo != null)
				{
					// Creation goes to the derived serializer's own CreateInstance, because the
					// one on this class always throws.
					ClassModelElementSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ClassModelElementSerializer;
					System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
					createdElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return createdElement;
		}

		/// <summary>
		/// This member overrides Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.CreateInstance.
		/// </summary>
		/// <remarks>
		/// This method will throw a NotSupportedException. <seealso cref="Norderio.Sculpture.ClassModelElementSerializer.TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext, System.Xml.XmlReader, Microsoft.VisualStudio.Modeling.Partition)"/>
		/// </remarks>
		/// <exception cref="System.NotSupportedException">This method will throw a NotSupportedException.</exception>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// This method will not be called. See the remarks section.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Constructs the lookup table that contains required information about derived classes of ClassModelElement class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory used to look up the derived classes.</param>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			// Tag lookup uses a current-culture comparer, so matching against reader.LocalName
			// follows the culture the table was built in.
			this.derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Norderio.Sculpture.ClassModelElement.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassArray = domainClassInfo.AllDescendants;
			if (derivedClassArray != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassArray)
				{
					System.Type dotnetClass = derivedClassInfo.ImplementationClass;
					// Skip the class if it is abstract.
					if (dotnetClass.IsAbstract)
						continue; // No need to build serializer for abstract class.
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedClassSerializer != null)
					{
						string tagName = derivedClassSerializer.XmlTagName;
						// Classes with no tag name cannot appear as elements in the file, so they
						// are never added.
						if (!string.IsNullOrEmpty(tagName))
						{
							// Two descendants with the same tag name would make the element
							// ambiguous; in a release build Add throws ArgumentException for the
							// duplicate.
							System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(tagName));
							derivedClasses.Add(tagName, derivedClassInfo);
						}
					}
				} // end - foreach
			}
		}

		/// <summary>
		/// See Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.TryCreateMonikerInstance.
		/// </summary>
		/// <remarks>
		/// Checks whether the current Xml element represents a moniker of class derived from the current class.
		/// Calls the corresponding serializer's <see cref="Norderio.Sculpture.ClassModelElementSerializer.CreateMonikerInstance"/>
		/// method to create a moniker instance of derived class.
		/// </remarks>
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

			Microsoft.VisualStudio.Modeling.Moniker createdMoniker = null;
			// For polymorphic class, the child serializer (such as FubarSerializer) will delegate the creation process to the base serializer
			// (such as ClassModelElementSerializer), and call the
			// TryCreateMonikerInstance method to create an instance of specific class. The current method will delagete the creation process
			// to a serializer corresponding to some derived class based on the current Xml element.
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == System.Xml.XmlNodeType.Element))
			{
				string xmlElementName = reader.LocalName;
				if (derivedClassMonikers == null)
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				System.Diagnostics.Debug.Assert(derivedClassMonikers != null);

				Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
				// A tag with no entry yields a null moniker, so that the relationship serializer
				// can try the next candidate.
				if (derivedClassMonikers.TryGetValue(xmlElementName, out derivedClassInfo) && derivedClassInfo != null)
				{
					ClassModelElementSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ClassModelElementSerializer;
					System.Diagnostics.Debug.Assert(derivedClassSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
					createdMoniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return createdMoniker;
		}

		/// <summary>
		/// This member overrides Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.CreateMonikerInstance.
		/// </summary>
		/// <remarks>
		/// Creates a moniker for the referenced element from the moniker attribute of the current Xml element.
		/// </remarks>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// On this class MonikerAttributeName is empty, so a useful value comes only when this
			// runs on a derived serializer reached through TryCreateMonikerInstance.
			string monikerString = Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));

			// A missing attribute is reported and null is returned, leaving the caller to continue
			// without this reference.
			if (monikerString == null)
			{
				Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			System.Diagnostics.Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			// The reference is monikerized against ClassModelElement's DomainClassId rather than
			// the derived class, so resolution goes by qualified path over any element of this
			// hierarchy.
			Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Norderio.Sculpture.ClassModelElement.DomainClassId, monikerString, partition.Store);
			// Set location info if possible.
			moniker.Location = serializationContext.Location;
			System.Xml.IXmlLineInfo xmlLineInfo = reader as System.Xml.IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				moniker.Line = xmlLineInfo.LineNumber;
				moniker.Column = xmlLineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>
		/// Constructs the lookup table that contains required information about derived classes of ClassModelElement class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain data directory used to look up the derived classes.</param>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);
			Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Norderio.Sculpture.ClassModelElement.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassArray = domainClassInfo.AllDescendants;
			if (derivedClassArray != null)
			{
				// Unlike the element table, abstract descendants are kept here, because a
				// reference may be written with the moniker tag of an abstract class.
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassArray)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedClassSerializer != null)
					{
						string tagName = derivedClassSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// A duplicate moniker tag name fails the same way as in the element
							// table, with an assert in debug and ArgumentException from Add
							// otherwise.
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, derivedClassInfo);
						}
					}
				} // end - foreach
			}
		}

		/// <summary>
		/// See Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.WriteMoniker.
		/// </summary>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Reaching this point implies that the derived class's serializer failed to deal with this case.
			Norderio.Sculpture.SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ClassModelElement");
		}

		/// <summary>
		/// See Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.Write.
		/// </summary>
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// This method is not supposed to be called when the DomainClass has no id.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// Writes classModelElement's properties as XML attributes according to our custom serialization behavior.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element to write.</param>
		/// <param name="writer">Xml writer to use.</param>
		protected override void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			// Base attributes are written before description and comments, which fixes the order
			// of the attributes in the output.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			ClassModelElement instanceOfClassModelElement = element as ClassModelElement;
			System.Diagnostics.Debug.Assert(instanceOfClassModelElement != null, "Expecting an instance of ClassModelElement");
			string propertyValueAsString;
			// Description
			if (!serializationContext.Result.Failed)
			{
				propertyValueAsString = instanceOfClassModelElement.Description;
				// This check is repeated after the property getter, so a getter that records a
				// failure in the context stops the attribute from being written.
				if (!serializationContext.Result.Failed)
				{
					// Description is skipped when null, and an empty string is skipped unless the
					// context asks for optional properties with their default value, so an empty
					// description only round-trips in that mode.
					if (!(propertyValueAsString == null || (!serializationContext.WriteOptionalPropertiesWithDefaultValue && System.String.CompareOrdinal(propertyValueAsString, System.String.Empty) == 0)))
					{
						writer.WriteAttributeString("description", propertyValueAsString);
					}
				}
			}
			// Comments
			if (!serializationContext.Result.Failed)
			{
				propertyValueAsString = instanceOfClassModelElement.Comments;
				if (!serializationContext.Result.Failed)
				{
					// Comments are written only when non-empty, whatever
					// WriteOptionalPropertiesWithDefaultValue says, so an empty Comments value is
					// never written and reads back as the property's default.
					if (!string.IsNullOrEmpty(propertyValueAsString))
						writer.WriteAttributeString("comments", propertyValueAsString);
				}
			}
		}

		/// <summary>
		/// Calculates the qualified name that can be used to create a moniker for the given element.
		/// </summary>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			ClassModelElement instanceOfClassModelElement = element as ClassModelElement;
			System.Diagnostics.Debug.Assert(instanceOfClassModelElement != null, "Expecting an instance of ClassModelElement!");
			string instanceName = instanceOfClassModelElement.Name;
			string monikerQualifier = null;
			Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(instanceOfClassModelElement);
			if (embeddingElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				// The qualified name is built recursively up the embedding chain, each level
				// asking the serializer of its own embedding parent, so every class on the path
				// needs a serializer in the directory.
				monikerQualifier = serializer.CalculateQualifiedName(directory, embeddingElement);
			}
			if (string.IsNullOrEmpty(monikerQualifier))
			{
				// An empty or null qualifier gives a root path; an element named "Order" with no
				// embedding parent becomes "/Order".
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"/{0}", instanceName);
			}
			else
			{
				// A qualifier that already resolves as fully qualified is joined as is: "/Model"
				// plus "Order" gives "/Model/Order". Otherwise a leading slash is added, so
				// "Model" gives "/Model/Order".
				if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(monikerQualifier))
				{
					return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}/{1}", monikerQualifier, instanceName);
				}
				else
				{
					return string.Format(System.Globalization.CultureInfo.CurrentCulture, @"/{0}/{1}", monikerQualifier, instanceName);
				}
			}
		}

		/// <summary>
		/// Returns the qualifier portion of the moniker for this class.
		/// </summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException("element");

			ClassModelElement instanceOfClassModelElement = element as ClassModelElement;
			System.Diagnostics.Debug.Assert(instanceOfClassModelElement != null, "Expecting an instance of ClassModelElement!");
			Microsoft.VisualStudio.Modeling.ModelElement embeddingElement = Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(instanceOfClassModelElement);
			if (embeddingElement != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(embeddingElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + embeddingElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, embeddingElement);
			}
			// With no embedding parent the qualifier is empty, which CalculateQualifiedName on a
			// child treats as a root.
			return string.Empty;
		}
		#endregion // Xml serialization.
	}

	#endregion // ClassModelElement DomainClass Xml serializer class
}
