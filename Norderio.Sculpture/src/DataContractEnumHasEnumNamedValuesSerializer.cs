/*
 * Reads the dataContractEnumHasEnumNamedValues link from model XML for the
 * Microsoft.VisualStudio.Modeling store, where the link element embeds the EnumNamedValue it
 * points to. Read checks its arguments, runs the attribute hook, lets ReadTargetRolePlayer create
 * and read the embedded EnumNamedValue, then passes further children to ReadElements and reports
 * and skips whatever is left. TryCreateInstance and TryCreateDerivedInstance choose what to create
 * from the element's local name, building a per-instance table of descendant link tags the first
 * time one is needed. Monikers are not supported: creating one throws, writing one reports an
 * error, and qualified names are taken from the serializer of the DataContractEnum source role
 * player.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;

using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;

namespace Norderio.Sculpture
{
	/// <summary>
	/// DataContractEnumHasEnumNamedValuesSerializer
	/// </summary>
	public class DataContractEnumHasEnumNamedValuesSerializer : DomainRelationshipXmlSerializer
	{
		#region Fields

		/// <summary>
		/// Maps the XML tag of each non-abstract descendant link class to its DomainClassInfo;
		/// stays null until InternalTryCreateInstance first needs it, then is reused for the life
		/// of this serializer instance.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Same kind of table keyed by moniker tag, filled lazily by TryCreateMonikerInstance;
		/// unlike derivedClasses it also admits abstract descendants.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Fields

		#region Constructor

		/// <summary>
		/// Nothing to set up; both lookup tables are built on demand from the domain data directory
		/// of the partition passed in at first use.
		/// </summary>
		public DataContractEnumHasEnumNamedValuesSerializer()
		{
		}
		#endregion // Constructor

		#region Xml members

		/// <summary>
		/// XmlTagName
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough()]
			get
			{
				// InternalTryCreateInstance compares the reader's local name against this, using
				// the current culture, to decide that an element is this exact link and not a
				// derived one.
				return "dataContractEnumHasEnumNamedValues";
			}
		}

		/// <summary>
		/// MonikerTagName
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough()]
			get
			{
				// An empty moniker tag means this link has no moniker form of its own, which
				// matches CreateMonikerInstance throwing and WriteMoniker reporting an error.
				return String.Empty;
			}
		}

		/// <summary>
		/// MonikerAttributeName
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough()]
			get
			{
				return String.Empty;
			}
		}
		#endregion // Xml members


		#region Deserialization methods

		/// <summary>
		/// Read method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="reader">XmlReader</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Each argument is asserted in debug builds and also checked at run time, so a null
			// argument throws ArgumentNullException in release builds as well.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Read attributes
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read element content
			if (!serializationContext.Result.Failed)
			{
				// A self-closing link element has no child to supply the EnumNamedValue role
				// player, so it is reported as a dangling relationship instead of being read.
				if (!reader.IsEmptyElement)
				{
					// Position at first child element
					SerializationUtilities.SkipToFirstChild(reader);

					// Read the target role player
					ReadTargetRolePlayer(serializationContext, element, reader);

					// Read any remaining nested elements
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Each pass lets a subclass consume the elements it knows; anything still
						// sitting on an element node is reported and skipped, so the loop advances
						// past children nobody reads and ends at the closing tag, at end of input
						// or once the result is marked failed.
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// dangling relationship
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(
						serializationContext,
						reader,
						"DataContractEnumHasEnumNamedValues");
				}
			}

			// Runs on every path, including after a failure or an empty element, so where the
			// caller's reader ends up does not depend on how reading went.
			SerializationUtilities.Skip(reader);  // read past our element
		}

		/// <summary>
		/// ReadTargetRolePlayer method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="reader">XmlReader</param>
		protected virtual void ReadTargetRolePlayer
			(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Scans the link's children in order for the first one the EnumNamedValue serializer
			// can turn into an element, reporting and skipping each child before it. For children
			// [A, B] where only B is recognized, A is reported as unexpected and skipped, then B
			// is created, attached as the link's EnumNamedValue role player and read in full, and
			// the scan stops.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Locals
			ModelElement targetRolePlayer = null;
			// The base-class serializer is used only to create the instance; the element is then
			// read by the serializer of whatever concrete class was actually created.
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(EnumNamedValue.DomainClassId);
			Debug.Assert(targetSerializer != null, "Cannot find serializer for EnumNamedValue!");

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The link's own partition is passed, so the created EnumNamedValue lands in the
				// same partition as the link.
				targetRolePlayer = targetSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// The link was created with placeholder role assignments in CreateInstance;
					// this fills in its EnumNamedValue end.
					DomainRoleInfo.SetRolePlayer(element as ElementLink, DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId, targetRolePlayer);
					// Resolved from the created element's own domain class, so a derived
					// EnumNamedValue is read by its own serializer and not by the base one.
					DomainClassXmlSerializer actualSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					Debug.Assert(actualSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					actualSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first recognized child becomes the role player; later children are
					// left to the ReadElements loop in Read.
					break;
				}

				SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// Null here means no child was recognized, or the scan stopped on a failed result or
			// end of input, so the link has no target and is reported as dangling.
			if (targetRolePlayer == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(
					serializationContext,
					reader,
					"DataContractEnumHasEnumNamedValues");
			}
		}

		/// <summary>
		/// ReadPropertiesAndAttributes method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="reader">XmlReader</param>
		protected virtual void ReadPropertiesFromAttributes
			(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{ }

		/// <summary>
		/// ReadElements method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="reader">XmlReader</param>
		protected virtual void ReadElements
			(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{ }
		#endregion // Deserialization methods


		#region TryCreateInstance methods

		/// <summary>
		/// TryCreateInstance method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Partition</param>
		/// <returns>ModelElement</returns>
		public override ModelElement TryCreateInstance
			(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// These checks and the matching ones in TryCreateDerivedInstance are the only null
			// guards; InternalTryCreateInstance itself assumes non-null arguments.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// Passing false lets an element whose tag equals this serializer's own tag create this
			// exact link type.
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// TryCreateDerivedInstance method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Partition</param>
		/// <returns>ElementLink</returns>
		public override ElementLink TryCreateDerivedInstance
			(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// Passing true skips the own-tag match so only descendant link classes can be created;
			// the as-cast turns a result that is not an ElementLink into null.
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}

		/// <summary>
		/// Returns null instead of throwing when the result has failed, the reader is at end of
		/// input or not on an element, or the tag matches neither this class nor a known
		/// descendant. Example: with derivedTypesOnly false and the reader on
		/// dataContractEnumHasEnumNamedValues, CreateInstance runs here; on an unknown tag the
		/// table lookup misses and null comes back.
		/// </summary>
		private ModelElement InternalTryCreateInstance
			(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The comparison is culture-sensitive and case-sensitive, so a tag that differs
				// only in letter case does not match.
				if (!derivedTypesOnly && String.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built once and then reused, so descendant serializers added to
					// the directory after this point are not seen by this instance.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					DomainClassInfo derivedClass = null;
					// A hit must also carry a non-null class before its serializer is looked up.
					if (derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						// The cast requires the descendant's registered serializer to derive from
						// this class; any other type gives null, which only the debug assertion
						// reports.
						DataContractEnumHasEnumNamedValuesSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as DataContractEnumHasEnumNamedValuesSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						// CreateInstance is called on the derived serializer, so that serializer's
						// own override builds the element.
						result = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// CreateInstance method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Partition</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance
			(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both ends start as placeholders because the link object is created before either
			// role player is known; ReadTargetRolePlayer later sets the EnumNamedValue end from
			// the embedded child.
			RoleAssignment[] roleAssignments = new RoleAssignment[2];
			roleAssignments[0] = RoleAssignment.CreatePlaceholderRoleAssignment(DataContractEnumHasEnumNamedValues.DataContractEnumDomainRoleId);
			roleAssignments[1] = RoleAssignment.CreatePlaceholderRoleAssignment(DataContractEnumHasEnumNamedValues.EnumNamedValueDomainRoleId);
			return new DataContractEnumHasEnumNamedValues(partition, roleAssignments);
		}

		/// <summary>
		/// Collects every descendant whose implementation class is not abstract and whose
		/// registered serializer reports a non-empty XML tag. Descendants without a serializer,
		/// abstract ones and ones with an empty tag are left out, so InternalTryCreateInstance can
		/// never match them.
		/// </summary>
		private void ConstructDerivedClassesLookupTable
			(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Culture-sensitive comparer, matching the String.Compare used for this class's own
			// tag.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(DataContractEnumHasEnumNamedValues.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> descendants = thisClass.AllDescendants;
			// A null descendant collection leaves the table empty, so every derived lookup then
			// misses.
			if (descendants != null)
			{
				Type implementationClass;
				DomainClassXmlSerializer descendantSerializer;
				string descendantXmlTagName;
				foreach (DomainClassInfo descendant in descendants)
				{
					implementationClass = descendant.ImplementationClass;
					if (!implementationClass.IsAbstract)
					{
						descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (descendantSerializer != null)
						{
							descendantXmlTagName = descendantSerializer.XmlTagName;
							if (!String.IsNullOrEmpty(descendantXmlTagName))
							{
								// Two descendants sharing a tag trip the assertion in debug
								// builds; in release builds Dictionary.Add throws
								// ArgumentException for the duplicate.
								Debug.Assert(!derivedClasses.ContainsKey(descendantXmlTagName));
								derivedClasses.Add(descendantXmlTagName, descendant);
							}
						}
					}
				}
			}
		}
		#endregion // TryCreateInstance methods


		#region TryCreateMonikerInstance methods

		/// <summary>
		/// TryCreateMonikerInstance method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="sourceRolePlayer">ModelElement</param>
		/// <param name="relDomainClassId">Guid</param>
		/// <param name="partition">Partition</param>
		/// <returns>Moniker</returns>
		public override Moniker TryCreateMonikerInstance
			(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Same null policy as TryCreateInstance; the source role player and relationship id
			// are passed through unchanged to whichever CreateMonikerInstance is chosen.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			Moniker result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// This class's own moniker tag is empty, so element names are normally resolved
				// through the descendant moniker table below.
				if (String.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built once per instance on first use, like the XML tag table.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
					{
						DataContractEnumHasEnumNamedValuesSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as DataContractEnumHasEnumNamedValuesSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						// Calls the descendant serializer's own override; this class's
						// CreateMonikerInstance throws, so only an overriding descendant can yield
						// a moniker.
						result = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// CreateMonikerInstance method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="sourceRolePlayer">ModelElement</param>
		/// <param name="relDomainClassId">Guid</param>
		/// <param name="partition">Partition</param>
		/// <returns>Moniker</returns>
		protected override Moniker CreateMonikerInstance
			(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this type have no moniker form; any call raises NotSupportedException to
			// the caller.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Unlike ConstructDerivedClassesLookupTable, this does not filter out abstract
		/// implementation classes; it keeps every descendant with a serializer and a non-empty
		/// moniker tag, and a duplicate tag fails the same way as there.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable
			(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo thisClass = domainDataDirectory.GetDomainClass(DataContractEnumHasEnumNamedValues.DomainClassId);
			Debug.Assert(thisClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> descendants = thisClass.AllDescendants;
			if (descendants != null)
			{
				DomainClassXmlSerializer descendantSerializer;
				string descendantMonikerTagName;
				foreach (DomainClassInfo descendant in descendants)
				{
					descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (descendantSerializer != null)
					{
						descendantMonikerTagName = descendantSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(descendantMonikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(descendantMonikerTagName));
							derivedClassMonikers.Add(descendantMonikerTagName, descendant);
						}
					}
				}
			}
		}
		#endregion // TryCreateMonikerInstance methods


		#region Serialization methods

		/// <summary>
		/// WriteMoniker method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="sourceRolePlayer">ModelElement</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer</param>
		public override void WriteMoniker
			(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Records a CannotMonikerizeElement message in the serialization context and writes
			// nothing to the writer.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "DataContractEnumHasEnumNamedValues");
		}

		/// <summary>
		/// Write method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="rootElementSettings">RootElementSettings</param>
		public override void Write
		(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Writing is not implemented here; every call throws NotSupportedException, so saving
			// this link through this method fails.
			throw new NotSupportedException();
		}

		/// <summary>
		/// WritePropertiesAsAttributes method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		protected virtual void WritePropertiesAsAttributes
			(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{ }

		/// <summary>
		/// WriteElements method
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		protected virtual void WriteElements
			(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{ }
		#endregion // Serialization methods

		#region Qualified Moniker methods

		/// <summary>
		/// CalculateQualifiedName method
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement</param>
		/// <returns>String</returns>
		public override string CalculateQualifiedName
			(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// The element must be a DataContractEnumHasEnumNamedValues, because once the debug
			// assertion has passed, the cast result is dereferenced without a null check.
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// Locals
			DataContractEnumHasEnumNamedValues relElement = element as DataContractEnumHasEnumNamedValues;
			Debug.Assert(relElement != null, "Expecting an instance of DataContractEnumHasEnumNamedValues!");

			// The link has no name of its own, so its qualified name is that of its
			// DataContractEnum end, computed by the serializer for that end's concrete class.
			ModelElement sourceRolePlayer = relElement.DataContractEnum;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			else
			{
				// A link with no DataContractEnum attached yields an empty qualified name instead
				// of an error.
				return String.Empty;
			}
		}

		/// <summary>
		/// GetMonikerQualifier method
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory</param>
		/// <param name="element">ModelElement</param>
		/// <returns>String</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			// Mirrors CalculateQualifiedName, with the same guards and the same reliance on the
			// cast.
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			// Locals
			DataContractEnumHasEnumNamedValues relElement = element as DataContractEnumHasEnumNamedValues;
			Debug.Assert(relElement != null, "Expecting an instance of DataContractEnumHasEnumNamedValues!");

			ModelElement sourceRolePlayer = relElement.DataContractEnum;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				// The qualifier is taken from the DataContractEnum end in the same way, with an
				// empty string when that end is missing.
				return sourceSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			else
			{
				return String.Empty;
			}
		}
		#endregion  // Qualified Moniker methods

		#region switch off ID and FullForm
		/// <summary>
		/// SerializesId
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No id attribute is written or expected for this link.
				return false;
			}
		}

		/// <summary>
		/// UsesFullForm
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// Returns false, so the base serializer's full-form handling is not used for this
				// link.
				return false;
			}
		}
		#endregion // switch off ID and FullForm
	}
}
