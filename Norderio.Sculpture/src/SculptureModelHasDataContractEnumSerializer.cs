/*
 * Reads the link that embeds a DataContractEnum in a SculptureModel from XML, and refuses to write
 * the link by itself. Read checks the link element, moves into its children and hands them to
 * ReadTargetRolePlayer. ReadTargetRolePlayer creates the first child the DataContractEnum
 * serializer accepts, attaches it to the link's target role and reads it with the serializer of
 * its actual class. TryCreateInstance and TryCreateDerivedInstance choose between this link class
 * and a descendant by tag name, through a lookup table built on first use and kept per serializer
 * instance. Qualified names and moniker qualifiers are taken from the SculptureModel role player's
 * serializer. Writing, creating monikers and writing monikers are not supported.
 */
namespace Norderio.Sculpture
{
	#region using directives

	using System;
	using System.Diagnostics;
	using System.Xml;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Microsoft.VisualStudio.Modeling;

	#endregion

	/// <summary>
	/// Serializer for SculptureModelHasDataContractEnum, the embedding of DataContractEnum in SculptureModel: read from the full form, written only as its embedded DataContractEnum.
	/// </summary>
	public class SculptureModelHasDataContractEnumSerializer : DomainRelationshipXmlSerializer
	{
		#region Private data
		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant link class that has a serializer
		/// to that class's info. It stays null until InternalTryCreateInstance first needs it, and
		/// is then reused for the life of this serializer.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps the moniker tag names of descendant classes, abstract ones included, to class info.
		/// TryCreateMonikerInstance builds it the first time it is needed and keeps it afterwards.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion // Private data

		#region Construction
		public SculptureModelHasDataContractEnumSerializer()
		{
		}
		#endregion // Construction

		#region Methods
		/// <summary>
		/// InternalTryCreateInstance compares the reader's local name with this name, under
		/// current-culture rules, to decide the reader is on this exact link type.
		/// ConstructDerivedClassesLookupTable reads the same property from each descendant's
		/// serializer.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return @"sculptureModelHasDataContractEnum"; }
		}
		/// <summary>
		/// Empty, like MonikerAttributeName below: this link is given no moniker name. The
		/// derived-moniker table leaves out any serializer whose moniker tag name is null or empty.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		/// <summary>
		/// Expects the reader on the link's start element. The final Skip runs on every path,
		/// failure included, so the reader is always moved on from the link element. Example: for a
		/// link element whose children are an unrecognised element and then an enum,
		/// ReadTargetRolePlayer reports and skips the first child and reads the second; any later
		/// child falls to the loop here.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
			// Each check asserts for the debugger and then throws, so a null argument fails in
			// release builds too.
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != element);
			if(null == element) throw new ArgumentNullException("element");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			#endregion

			// This hook reads nothing in this class. It runs before SkipToFirstChild because
			// attributes belong to the start tag the reader is still on.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Moves onto the first child node, so that the target role player is looked
					// for among the children.
					SerializationUtilities.SkipToFirstChild(reader);
					this.ReadTargetRolePlayer(serializationContext, element, reader);
					// Each element left after the target is offered to ReadElements. ReadElements
					// consumes nothing here, so every such element is reported and skipped, and
					// that skip is what moves the loop forward.
					while (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
						{
							SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// A self-closing link element has no child that could be its DataContractEnum,
					// so the link is reported as dangling.
					SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"SculptureModelHasDataContractEnum");
				}
			}

			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Scans children in order until the DataContractEnum serializer creates an element from
		/// the current tag; each earlier element is reported and skipped. The created element fills
		/// the DataContractEnum role, which CreateInstance left as a placeholder. It is then read
		/// by the serializer of its own domain class. Only the first match is used. If the end tag,
		/// EOF or a failure comes first, the link is reported as dangling.
		/// </summary>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != element);
			if(null == element) throw new ArgumentNullException("element");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			#endregion

			ModelElement targetRolePlayer = null;

			DomainClassXmlSerializer	 serializer = serializationContext.Directory.GetSerializer(DataContractEnum.DomainClassId);
			System.Diagnostics.Debug.Assert(null != serializer, "Cannot find serializer for DataContractEnum!");
			while (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
			{
				// A null result means the current tag was not recognised, and the code after the
				// if block reports and skips it.
				targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					DomainRoleInfo.SetRolePlayer(element as ElementLink, SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId, targetRolePlayer);
					// The serializer is looked up by the created element's actual class instead of
					// reusing serializer, because the element may belong to a class derived from
					// DataContractEnum.
					DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(null != elementSerializer, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					elementSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Stops after the first role player; the loop in Read deals with any children
					// that follow.
					break;
				}

				SculptureSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			if(targetRolePlayer == null)
			{
				SculptureSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, @"SculptureModelHasDataContractEnum");
			}
		}

		/// <summary>
		/// Both hooks are empty, so this class reads no attributes or extra child elements. An
		/// override can add them without any change to Read.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		/// <summary>
		/// Accepts this class's own tag or a tag registered by a descendant, and returns null when
		/// neither matches.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != partition);
			if(null == partition) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Passes derivedTypesOnly as true, so the base tag alone never produces a link; only a
		/// descendant tag in the table does.
		/// </summary>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != partition);
			if(null == partition) throw new ArgumentNullException("partition");
			#endregion
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// Returns null when the context has already failed, the reader is at EOF or not on an
		/// element, or the tag is unknown. Otherwise the local name is compared with XmlTagName; a
		/// mismatch, or derivedTypesOnly, sends it to the derived table. Example: if a descendant's
		/// serializer has the tag "x", reading &lt;x&gt; finds that descendant in the table, and
		/// its serializer's CreateInstance builds the link.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement ret = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
			{
				string originalAsString = reader.LocalName;
				if (!derivedTypesOnly && (0 == string.Compare(originalAsString, this.XmlTagName, StringComparison.CurrentCulture)))
				{
					ret = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Built once on demand and stored in the field, so later calls skip the walk
					// over the descendants.
					if (null == derivedClasses) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(null != derivedClasses);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(originalAsString, out derivedClassInfo) && (null != derivedClassInfo))
					{
						// The cast to this class lets the protected CreateInstance be called
						// through the descendant's serializer, which C# allows only through an
						// expression of the calling class's type.
						SculptureModelHasDataContractEnumSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SculptureModelHasDataContractEnumSerializer;
						System.Diagnostics.Debug.Assert(null != derivedClassSerializer, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						ret = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Creates the link with placeholder assignments for both roles, so neither end is attached
		/// yet; ReadTargetRolePlayer fills the DataContractEnum role later.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			RoleAssignment[] roleAssignments = new RoleAssignment[]{
				RoleAssignment.CreatePlaceholderRoleAssignment(SculptureModelHasDataContractEnum.SculptureModelDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(SculptureModelHasDataContractEnum.DataContractEnumDomainRoleId)
			};
			return new SculptureModelHasDataContractEnum(partition,roleAssignments);
		}
		/// <summary>
		/// Collects each descendant of this link class that is not abstract and has a serializer
		/// with a non-empty tag name. Abstract classes are skipped because no instance of them can
		/// be created. If two descendants share a tag name, the debug assertion fires, and
		/// Dictionary.Add then throws ArgumentException.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(null == derivedClasses);
			// Uses the same current-culture comparison as the tag check in
			// InternalTryCreateInstance, so both agree on which names match.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(SculptureModelHasDataContractEnum.DomainClassId);
			System.Diagnostics.Debug.Assert(null != domainClassInfo, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = domainClassInfo.AllDescendants;
			if (null != derivedClassesInfo)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					Type derivedClassType = derivedClassInfo.ImplementationClass;
					if (derivedClassType.IsAbstract)
					{
						continue;
					}
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (null != derivedClassSerializer)
					{
						string derivedClassTagName = derivedClassSerializer.XmlTagName;
						if (!String.IsNullOrEmpty(derivedClassTagName))
						{
							Debug.Assert(!derivedClasses.ContainsKey(derivedClassTagName));
							derivedClasses.Add(derivedClassTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		#region Moniker
		/// <summary>
		/// Follows the same steps as InternalTryCreateInstance, but for monikers. The tag is
		/// matched first against MonikerTagName, then against the derived moniker table, which is
		/// built on first use. Null is returned when the context has failed, the reader is not on
		/// an element, or no name matches.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check Parameters
			Debug.Assert(null != serializationContext);
			if(null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != reader);
			if(null == reader) throw new ArgumentNullException("reader");
			Debug.Assert(null != sourceRolePlayer);
			if(null == sourceRolePlayer) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(null != partition);
			if(null == partition) throw new ArgumentNullException("partition");
			#endregion

			Moniker ret = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (XmlNodeType.Element == reader.NodeType))
			{
				string originalAsString = reader.LocalName;
				if (0 == string.Compare(originalAsString, this.MonikerTagName, StringComparison.CurrentCulture))
				{
					ret = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (null == derivedClassMonikers) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(null != derivedClassMonikers);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(originalAsString, out derivedClassInfo) && (null != derivedClassInfo))
					{
						SculptureModelHasDataContractEnumSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as SculptureModelHasDataContractEnumSerializer;
						System.Diagnostics.Debug.Assert(null != derivedClassSerializer, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						ret = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Throws NotSupportedException, so this class creates no moniker of its own.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Unlike the tag table, this one keeps abstract descendants. It leaves out descendants
		/// with no serializer or with an empty moniker tag name. A duplicate name fires the debug
		/// assertion and makes Add throw.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(null == derivedClassMonikers);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(SculptureModelHasDataContractEnum.DomainClassId);
			System.Diagnostics.Debug.Assert(null != domainClassInfo, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = domainClassInfo.AllDescendants;
			if (null != derivedClassesInfo)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (null == derivedClassSerializer)
					{
						continue;
					}
					string derivedClassMonikerTagName = derivedClassSerializer.MonikerTagName;
					if (!String.IsNullOrEmpty(derivedClassMonikerTagName))
					{
						Debug.Assert(!derivedClassMonikers.ContainsKey(derivedClassMonikerTagName));
						derivedClassMonikers.Add(derivedClassMonikerTagName, derivedClassInfo);
					}
				}
			}
		}

		/// <summary>
		/// Writes nothing to the XmlWriter. It records the CannotMonikerizeElement message in the
		/// context, so a reference to this link cannot be stored as a moniker.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "SculptureModelHasDataContractEnum");
		}

		#endregion // Moniker

		#endregion // Methods
		#region DomainXmlSerializer implementation.
		/// <summary>
		/// Throws NotSupportedException, so the empty write hooks below are never called from this
		/// class.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
throw new NotSupportedException();
		}
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		/// <summary>
		/// The link's qualified name is its SculptureModel's, computed by the serializer for the
		/// model's actual class. A link with no SculptureModel attached yields an empty string.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(null != directory);
			if(null == directory) throw new ArgumentNullException("directory");
			Debug.Assert(null != element);
			if(null == element) throw new ArgumentNullException("element");
			#endregion

			SculptureModelHasDataContractEnum instance = element as SculptureModelHasDataContractEnum;
			Debug.Assert(null != instance, "Expecting an instance of SculptureModelHasDataContractEnum!");

			ModelElement sourceRolePlayer = instance.SculptureModel;
			if (null != sourceRolePlayer)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(null != sourceSerializer, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Uses the same delegation as CalculateQualifiedName and returns the SculptureModel's
		/// moniker qualifier, or an empty string when no SculptureModel is attached.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check Parameters
			Debug.Assert(null != directory);
			if(null == directory) throw new ArgumentNullException("directory");
			Debug.Assert(null != element);
			if(null == element) throw new ArgumentNullException("element");
			#endregion

			SculptureModelHasDataContractEnum instance = element as SculptureModelHasDataContractEnum;
			Debug.Assert(null != instance, "Expecting an instance of SculptureModelHasDataContractEnum!");

			ModelElement sourceRolePlayer = instance.SculptureModel;
			if (null != sourceRolePlayer)
			{
				DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(null != sourceSerializer, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			else
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// No Id is written or read for the link itself.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Reports the short form. Since Write also throws, Read is the only member here that
		/// handles the link's own element.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
		#endregion // DomainXmlSerializer
	}
}
