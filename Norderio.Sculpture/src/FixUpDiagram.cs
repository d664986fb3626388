using System;
using System.Diagnostics;
using System.Collections.ObjectModel;
using System.Resources;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Immutability;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Fixup rule for elements that need to be parented with a element linked to the corresponding model element
	/// </summary>
	[RuleOn(typeof(EntityServiceDependency), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Association), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(DataContractEnum), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)] // Shape 'DataContractEnumShape'
	[RuleOn(typeof(DataCollection), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)] // Shape 'DataCollectionShape'
	[RuleOn(typeof(Service), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)] // Shape 'ServiceShape'
	[RuleOn(typeof(Entity), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)] // Shape 'EntityShape'
	[RuleOn(typeof(DataContract), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)] // Shape 'DataContractShape'
	[RuleOn(typeof(FaultContract), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)] // Shape 'FaultContractShape'
	[RuleOn(typeof(EntityDataContractTranslator), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(CommentLink), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Comment), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)] // Shape 'CommentShape'
	internal sealed class FixUpDiagram : AddRule
	{
		/// <summary>
		/// Called when an element is added.
		/// </summary>
		/// <param name="e">ElementAddedEventArgs</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			// Rules fire at top-level commit, so by the time this runs the added element may
			// already have been removed in the same transaction; deleted elements are skipped
			// rather than fixed up.
			if (e == null)
				throw new ArgumentNullException("e");
			ModelElement element = e.ModelElement;
			if (element.IsDeleted)
			{
				return;
			}
			// For each domain relationship that may need a parent to have a visible connection, find
			//  the parent chain of the linked elements and fix up a diagram item that corresponds
			//  to the parent model element. Keep this code together and separate from the actual insertion
			//  logic to make it easy to customize either side independently.
			ModelElement parentElement;
			ElementLink elementLink;
			// Links are tested first because a link's parent comes from the shapes at its two
			// ends, not from an owning model property; the later checks are only reached for
			// non-link elements.
			if ((elementLink = element as ElementLink) != null)
				parentElement = GetParentForRelationship(elementLink);
			else if ((element as DataContractEnum) != null)
				parentElement = GetParentForDataContractEnum(element as DataContractEnum);
			else if ((element as DataCollection) != null)
				parentElement = GetParentForDataCollection(element as DataCollection);
			else if ((element as Service) != null)
				parentElement = GetParentForService(element as Service);
			else if ((element as Entity) != null)
				parentElement = GetParentForEntity(element as Entity);
			else if ((element as DataContract) != null)
				parentElement = GetParentForDataContract(element as DataContract);
			else if ((element as FaultContract) != null)
				parentElement = GetParentForFaultContract(element as FaultContract);
			else if ((element as Comment) != null)
				parentElement = GetParentForComment(element as Comment);
			else
				parentElement = null;
			// Fixup the diagram associated with the parent model element
			if (parentElement != null)
			{
				// Fix up any diagram associated with the model
				Diagram.FixUpDiagram(parentElement, element);
			}
		}
#pragma warning disable 1591 // disable warning on missing comments
		// Each of these returns the owning SculptureModel, or null when the element is not yet
		// embedded in a model, in which case ElementAdded does no fixup.
		public static SculptureModel GetParentForEntity(Entity root)
		{
			SculptureModel parent = root.SculptureModel;
			return (parent == null) ? null : parent;
		}
		public static SculptureModel GetParentForDataContract(DataContract root)
		{
			SculptureModel parent = root.SculptureModel;
			return (parent == null) ? null : parent;
		}
		public static SculptureModel GetParentForFaultContract(FaultContract root)
		{
			SculptureModel parent = root.SculptureModel;
			return (parent == null) ? null : parent;
		}
		public static SculptureModel GetParentForDataContractEnum(DataContractEnum root)
		{
			SculptureModel parent = root.SculptureModel;
			return (parent == null) ? null : parent;
		}
		public static SculptureModel GetParentForDataCollection(DataCollection root)
		{
			SculptureModel parent = root.SculptureModel;
			return (parent == null) ? null : parent;
		}
		public static SculptureModel GetParentForService(Service root)
		{
			SculptureModel parent = root.SculptureModel;
			return (parent == null) ? null : parent;
		}
		public static SculptureModel GetParentForComment(Comment root)
		{
			SculptureModel parent = root.SculptureModel;
			return (parent == null) ? null : parent;
		}
#pragma warning restore 1591 // restore warning on missing comments
		/// <summary>
		/// Determine the common parent for an ElementLink relationship. This used the view
		/// objects as the model objects on either side may not be the same model class.
		/// </summary>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			// we are only interested in links where both ends are present
			ReadOnlyCollection<ModelElement> list = elementLink.LinkedElements;
			// A link whose ends are not both present yields null, and the caller then leaves the
			// diagram untouched.
			if (list.Count == 2)
			{
				Debug.Assert(list.Count == 2);
				
				ShapeElement fromShape = list[0] as ShapeElement;
				ShapeElement toShape = list[1] as ShapeElement;
				// An end that is itself a shape is used directly; otherwise the first ShapeElement
				// presenting that end's model element is taken, so with several diagrams only one
				// view is considered.
				if (fromShape == null)
				{
					LinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(list[0]);
					foreach (PresentationElement pel in pels)
					{
						ShapeElement shapePel = pel as ShapeElement;
						if (shapePel != null)
						{
							fromShape = shapePel;
							break;
						}
					}
				}
				if (toShape == null)
				{
					LinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(list[1]);
					foreach (PresentationElement pel in pels)
					{
						ShapeElement shapePel = pel as ShapeElement;
						if (shapePel != null)
						{
							toShape = shapePel;
							break;
						}
					}
				}
				if (fromShape == null || toShape == null)
				{
					Debug.Fail("Unable to find source and/or target shape for view fixup.");
					return null;
				}
				// Walks up from the source shape's parent until it reaches an ancestor that also
				// lies on the target's parent chain, the nearest shared container. If the source
				// chain runs out first, the loop stops with null.
				ShapeElement possibleSwimlane = fromShape.ParentShape;
				ShapeElement parentShape = toShape.ParentShape;
				while (possibleSwimlane != parentShape)
				{
					if (possibleSwimlane != null)
					{
						ShapeElement shapePel = parentShape;
						// Inner climb from the target's parent looking for the current source
						// ancestor; it ends either on a match or at null when the target chain is
						// exhausted.
						while (possibleSwimlane != shapePel)
						{
							if (shapePel != null)
								shapePel = shapePel.ParentShape;
							else
								break;
						}
						if (possibleSwimlane == shapePel)
							break;
						possibleSwimlane = possibleSwimlane.ParentShape;
					}
					else
					{
						break;
					}
				}
				// The shared ancestor may be an ordinary nested shape, so it climbs further until
				// it reaches a Diagram or SwimlaneShape, the only containers used as fixup parents
				// here.
				while (possibleSwimlane != null && !(possibleSwimlane is Diagram || possibleSwimlane is SwimlaneShape))
				{
					possibleSwimlane = possibleSwimlane.ParentShape;
				}
				Debug.Assert(possibleSwimlane != null && possibleSwimlane.ModelElement != null, "Unable to find common parent for view fixup.");
				// Throws a NullReferenceException in release builds when no common container is
				// found, since the assert above only checks in debug builds.
				return possibleSwimlane.ModelElement;
			}
			return null;
		}
	}
}
