/*
 * Resolves XML elements and moniker elements for the abstract CommentConnectableElement class by
 * handing them to the serializer of the concrete descendant that owns the matching tag. Each Try
 * method builds a tag-to-class table from the domain data directory on first use and caches it in
 * a field. It then looks up the reader's local name and calls that descendant serializer's
 * CreateInstance or CreateMonikerInstance. An unknown tag, an already failed result, end of input
 * or a non-element node yields null. Writing a moniker is refused and reported as a serialization
 * message.
 */
#pragma warning disable 1591

namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Xml;
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Serializer for CommentConnectableElement, an abstract class: its elements and monikers are created by the
	/// serializers of the concrete classes that own their tags. Properties are read and written by
	/// ExtendibleElementSerializer.
	/// </summary>
	public class CommentConnectableElementSerializer : ExtendibleElementSerializer
	{
		/// <summary>
		/// Maps element tags to concrete descendant classes. It is built on the first
		/// TryCreateInstance call and reused for the life of this serializer instance, so a
		/// descendant registered in the directory later is not seen.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tags to descendant classes and is built on the first
		/// TryCreateMonikerInstance call. Unlike the element table, it also holds abstract
		/// descendants.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		public CommentConnectableElementSerializer()
			: base()
		{
		}
		#endregion
		#region Read methods
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException(@"serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException(@"reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException(@"partition");

			ModelElement element = null;
			// Leaves the reader untouched and returns null unless the result has not failed and
			// the reader sits on an element node.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				if (derivedClasses == null)
					derivedClasses = ConstructLookupTable(serializationContext, partition.DomainDataDirectory, false);
				DomainClassInfo info = null;
				// This class has no tag of its own, so only descendants' tags can match; a tag
				// missing from the table yields null.
				if (derivedClasses.TryGetValue(reader.LocalName, out info) && info != null)
				{
					// The cast needs the descendant's registered serializer to derive from this
					// class; in debug builds the assert names the class when it does not.
					CommentConnectableElementSerializer derivedSerializer = serializationContext.Directory.GetSerializer(info.Id) as CommentConnectableElementSerializer;
					Debug.Assert(derivedSerializer != null, @"Cannot find serializer for " + info.Name + @"!");
					element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return element;
		}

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
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				if (derivedClassMonikers == null)
					derivedClassMonikers = ConstructLookupTable(serializationContext, partition.DomainDataDirectory, true);
				DomainClassInfo info = null;
				// Lookup uses the moniker table, keyed by MonikerTagName rather than XmlTagName,
				// so element and moniker tags are resolved independently.
				if (derivedClassMonikers.TryGetValue(reader.LocalName, out info) && info != null)
				{
					CommentConnectableElementSerializer derivedSerializer = serializationContext.Directory.GetSerializer(info.Id) as CommentConnectableElementSerializer;
					Debug.Assert(derivedSerializer != null, @"Cannot find serializer for " + info.Name + @"!");
					moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return moniker;
		}

		/// <summary>
		/// Maps the element tags (or moniker tags) of the descendants of CommentConnectableElement to their
		/// domain classes; abstract classes get no element tag.
		/// </summary>
		private static Dictionary<string, DomainClassInfo> ConstructLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory, bool monikers)
		{
			// Keys compare under current-culture rules. A tag repeated among descendants fails the
			// assert in debug builds, and Dictionary.Add throws ArgumentException in any build.
			Dictionary<string, DomainClassInfo> table = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(CommentConnectableElement.DomainClassId);
			Debug.Assert(domainClassInfo != null, @"Cannot find DomainClassInfo for CommentConnectableElement!");
			// Descendants that have no registered serializer or an empty tag are left out of the
			// table.
			foreach (DomainClassInfo info in domainClassInfo.AllDescendants)
			{
				if (!monikers && info.ImplementationClass.IsAbstract)
					continue;
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(info.Id);
				if (serializer != null)
				{
					string tag = monikers ? serializer.MonikerTagName : serializer.XmlTagName;
					if (!string.IsNullOrEmpty(tag))
					{
						Debug.Assert(!table.ContainsKey(tag));
						table.Add(tag, info);
					}
				}
			}
			return table;
		}
		#endregion
		#region Write methods
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Elements of this class cannot be referenced by moniker: nothing is written, and only
			// a message is recorded in the context.
			SculptureSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, @"CommentConnectableElement");
		}
		#endregion
	}
}
