/*
 * Resolves monikers in a store by looking up serializers in the directory given at construction. A
 * domain class can be referenced by moniker only when its serializer has a non-empty
 * MonikerTagName, and that same serializer computes qualified names. Unresolved, duplicate-link
 * and ambiguous monikers are reported through SculptureSerializationBehaviorSerializationMessages.
 */
using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	public class SculptureSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		#region Properties
		private DomainXmlSerializerDirectory directory;
		#endregion
		
		#region Creation
        public SculptureSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
            : base(store)
		{
			// A null directory stops at the assert in debug builds and throws
			// ArgumentNullException in all builds, so the field is only ever set to a real
			// directory.
			Debug.Assert(directory != null);
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}
			this.directory = directory;
		}
		#endregion
		
		#region SimpleMonikerResolver Overrides
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			// A disposed resolver or a null class answers false instead of throwing.
			if (this.IsDisposed || this.directory == null || domainClassInfo == null)
				return false;
			// A class with no registered serializer, or one whose MonikerTagName is null or empty,
			// cannot be monikerized.
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(domainClassInfo.Id);
			if (serializer != null)
				return !string.IsNullOrEmpty(serializer.MonikerTagName);
			return false;
		}
		
		protected override string CalculateQualifiedName(ModelElement mel)
		{
			if (this.IsDisposed || this.directory == null || mel == null)
				return string.Empty;
			string result = string.Empty;
			// The lookup uses the element's exact domain class id; with no serializer found the
			// name stays empty.
			DomainClassXmlSerializer serializer = this.directory.GetSerializer(mel.GetDomainClass().Id);
			if (serializer != null)
				result = serializer.CalculateQualifiedName(this.directory, mel);
			return result;
		}
		
        protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
        {
            // With no result to record into, the message is skipped; unlike the two handlers
            // below, this one does not call the base handler.
            if (serializationResult != null)
            {
                SculptureSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
            }
        }

        protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
        {
            if (serializationResult != null)
            {
                SculptureSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
            }
            base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
        }
		
        protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
        {
            if (context != null)
            {
                SculptureSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
            }
            base.OnAmbiguousMoniker(context, moniker, element1, element2);
        }
        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        protected override string UnresolvedMonikerExceptionMessage
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                // The text is the resource named CannotOpenDocument from the messages resource
                // manager.
                return SculptureSerializationBehaviorSerializationMessages.ResourceManager.GetString("CannotOpenDocument");
            }
        }
		#endregion
	}
}
