using System;
using System.Collections;
using System.Resources;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Immutability;

namespace Norderio.Sculpture
{
	/// <summary>
	/// Add Rule for a compartment item
	/// </summary>
	[RuleOn(typeof(ServiceHasOperations), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - Operation
	[RuleOn(typeof(DataContractEnumHasEnumNamedValues), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - EnumNamedValue
	[RuleOn(typeof(EntityHasMembers), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - Member
	[RuleOn(typeof(EntityHasCustomMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - CustomMethod
	[RuleOn(typeof(DataContractHasDataMembers), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - DataMember
	[RuleOn(typeof(FaultContractHasDataMembers), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - DataMember
	internal sealed class CompartmentItemAddRule : AddRule
	{
		/// <summary>
		/// AddRule
		/// </summary>
		/// <param name="e">ElementAddedEventArgs</param>
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			// A real rule firing always rebuilds the compartment; the static overload with
			// repaintOnly true only invalidates the shape.
			ElementAdded(e, false);
		}
		internal static void ElementAdded(ElementAddedEventArgs e, bool repaintOnly)
		{
			if (e == null)
				throw new ArgumentNullException("e");
			// At top-level commit the link may already be deleted within the same transaction, so
			// it is skipped.
			if (e.ModelElement.IsDeleted)
				return;
			// These checks are independent ifs rather than else-ifs, so a link that matched
			// several relationship types would refresh each matching compartment.
			if (e.ModelElement is EntityHasMembers)
			{
				IEnumerable elements = GetEntityForEntityShapeMembersCompartmentFromLastLink((EntityHasMembers)e.ModelElement);
				// Update ShapeElement EntityShape, Compartment MembersCompartment
				UpdateCompartments(elements, typeof(EntityShape), "MembersCompartment", repaintOnly);
			}
			if (e.ModelElement is EntityHasCustomMethods)
			{
				IEnumerable elements = GetEntityForEntityShapeCustomMethodsCompartmentFromLastLink((EntityHasCustomMethods)e.ModelElement);
				// Update ShapeElement EntityShape, Compartment CustomMethodsCompartment
				UpdateCompartments(elements, typeof(EntityShape), "CustomMethodsCompartment", repaintOnly);
			}
			if (e.ModelElement is DataContractHasDataMembers)
			{
				IEnumerable elements = GetDataContractForDataContractShapeDataMembersCompartmentFromLastLink((DataContractHasDataMembers)e.ModelElement);
				// Update ShapeElement DataContractShape, Compartment DataMembersCompartment
				UpdateCompartments(elements, typeof(DataContractShape), "DataMembersCompartment", repaintOnly);
			}
			if (e.ModelElement is FaultContractHasDataMembers)
			{
				IEnumerable elements = GetFaultContractForFaultContractShapeFaultMembersCompartmentFromLastLink((FaultContractHasDataMembers)e.ModelElement);
				// Update ShapeElement FaultContractShape, Compartment FaultMembersCompartment
				UpdateCompartments(elements, typeof(FaultContractShape), "FaultMembersCompartment", repaintOnly);
			}
			if (e.ModelElement is DataContractEnumHasEnumNamedValues)
			{
				IEnumerable elements = GetDataContractEnumForDataContractEnumShapeValuesCompartmentFromLastLink((DataContractEnumHasEnumNamedValues)e.ModelElement);
				// Update ShapeElement DataContractEnumShape, Compartment ValuesCompartment
				UpdateCompartments(elements, typeof(DataContractEnumShape), "ValuesCompartment", repaintOnly);
			}
			if (e.ModelElement is ServiceHasOperations)
			{
				IEnumerable elements = GetServiceForServiceShapeOperationsCompartmentFromLastLink((ServiceHasOperations)e.ModelElement);
				// Update ShapeElement ServiceShape, Compartment OperationsCompartment
				UpdateCompartments(elements, typeof(ServiceShape), "OperationsCompartment", repaintOnly);
			}
		}

		/// <summary>
		/// Given a Member - find the related owning Entity, suitable for updating
		/// compartments on the associated EntityShape through the help of the diagram fixup
		/// </summary>
		internal static ICollection GetEntityForEntityShapeMembersCompartmentFromLastLink(EntityHasMembers root)
		{
			// Returns an empty array when the link has no Entity end, so UpdateCompartments loops
			// zero times instead of receiving null. Each sibling below follows the same rule: zero
			// or one owner.
			Entity myRoot = root.Entity;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		/// <summary>
		/// The non-link form is used by the change rule, where the changed item itself, not a link,
		/// is known.
		/// </summary>
		internal static ICollection GetEntityForEntityShapeMembersCompartment(Member root)
		{
			Entity myRoot = root.Entity;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		/// <summary>
		/// Given a CustomMethod - find the related owning Entity, suitable for updating
		/// compartments on the associated EntityShape through the help of the diagram fixup
		/// </summary>
		internal static ICollection GetEntityForEntityShapeCustomMethodsCompartmentFromLastLink(EntityHasCustomMethods root)
		{
			Entity myRoot = root.Entity;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		internal static ICollection GetEntityForEntityShapeCustomMethodsCompartment(CustomMethod root)
		{
			Entity myRoot = root.Entity;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		/// <summary>
		/// Given a DataMember - find the related owning DataContract, suitable for updating
		/// compartments on the associated DataContractShape through the help of the diagram fixup
		/// </summary>
		internal static ICollection GetDataContractForDataContractShapeDataMembersCompartmentFromLastLink(DataContractHasDataMembers root)
		{
			DataContract myRoot = root.DataContract;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		internal static ICollection GetDataContractForDataContractShapeDataMembersCompartment(DataMember root)
		{
			DataContract myRoot = root.DataContract;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		/// <summary>
		/// Given a DataMember - find the related owning FaultContract, suitable for updating
		/// compartments on the associated FaultContractShape through the help of the diagram fixup
		/// </summary>
		internal static ICollection GetFaultContractForFaultContractShapeFaultMembersCompartmentFromLastLink(FaultContractHasDataMembers root)
		{
			FaultContract myRoot = root.FaultContract;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		/// <summary>
		/// A DataMember can belong to a DataContract or a FaultContract; this one follows only the
		/// FaultContract side and returns empty when the member lives in a DataContract.
		/// </summary>
		internal static ICollection GetFaultContractForFaultContractShapeFaultMembersCompartment(DataMember root)
		{
			FaultContract myRoot = root.FaultContract;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		/// <summary>
		/// Given a EnumNamedValue - find the related owning DataContractEnum, suitable for updating
		/// compartments on the associated DataContractEnumShape through the help of the diagram fixup
		/// </summary>
		internal static ICollection GetDataContractEnumForDataContractEnumShapeValuesCompartmentFromLastLink(DataContractEnumHasEnumNamedValues root)
		{
			DataContractEnum myRoot = root.DataContractEnum;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		internal static ICollection GetDataContractEnumForDataContractEnumShapeValuesCompartment(EnumNamedValue root)
		{
			DataContractEnum myRoot = root.DataContractEnum;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		/// <summary>
		/// Given a Operation - find the related owning Service, suitable for updating
		/// compartments on the associated ServiceShape through the help of the diagram fixup
		/// </summary>
		internal static ICollection GetServiceForServiceShapeOperationsCompartmentFromLastLink(ServiceHasOperations root)
		{
			Service myRoot = root.Service;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		internal static ICollection GetServiceForServiceShapeOperationsCompartment(Operation root)
		{
			Service myRoot = root.Service;
			if (myRoot == null) return new ModelElement[0];
			return new ModelElement[] {myRoot};
		}
		/// <summary>
		/// Every presentation of each owner is visited, so a model element shown on several
		/// diagrams has each of its shapes refreshed.
		/// </summary>
		internal static void UpdateCompartments(IEnumerable elements, System.Type shapeType, string compartmentName, bool repaintOnly)
		{
			// Update the Compartment shape with the given Id.
			// Each element's associated view objects are located and then
			//  the views will Invalidate the given region and force a repaint
			foreach (ModelElement element in elements)
			{
			LinkedElementCollection<PresentationElement> pels = PresentationViewsSubject.GetPresentation(element);
			foreach (PresentationElement pel in pels)
			{
				CompartmentShape pelAsSelected = pel as CompartmentShape;
				// IsAssignableFrom lets shapes derived from shapeType match too; presentations
				// that are not CompartmentShapes, or are of another type, are ignored.
				if ((pelAsSelected != null) && shapeType.IsAssignableFrom(pelAsSelected.GetType()))
				{
					if (repaintOnly)
					{
						// Invalidate only repaints; the compartment's item list is not recomputed.
						pelAsSelected.Invalidate();
					}
					else
					{
						foreach (CompartmentMapping map in pelAsSelected.GetCompartmentMappings())
						{
							// The mapping is found by its compartment id string, so this must
							// match the name declared for the shape exactly; with no match nothing
							// is rebuilt and no error is raised.
							if (map.CompartmentId == compartmentName)
							{
								// Rebuilding the compartment from its mapping re-reads the owner's
								// items, which is what makes added, removed or renamed entries
								// appear.
								map.InitializeCompartmentShape(pelAsSelected);
								break;
							}
						}
					}
				}
			}
			}
		}
	}
	/// <summary>
	/// Delete Rule for a compartment item
	/// </summary>
	[RuleOn(typeof(ServiceHasOperations), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - Operation
	[RuleOn(typeof(DataContractEnumHasEnumNamedValues), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - EnumNamedValue
	[RuleOn(typeof(EntityHasMembers), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - Member
	[RuleOn(typeof(EntityHasCustomMethods), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - CustomMethod
	[RuleOn(typeof(DataContractHasDataMembers), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - DataMember
	[RuleOn(typeof(FaultContractHasDataMembers), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - DataMember
	internal sealed class CompartmentItemDeleteRule : DeleteRule
	{
		/// <summary>
		/// DeleteRule
		/// </summary>
		/// <param name="e">ElementDeletedEventArgs</param>
		public override void ElementDeleted(ElementDeletedEventArgs e)
		{
			ElementDeleted(e, false);
		}
		internal static void ElementDeleted(ElementDeletedEventArgs e, bool repaintOnly)
		{
			if (e == null)
				throw new ArgumentNullException("e");
			// No IsDeleted check here: the link is always deleted by the time a delete rule runs,
			// yet its role ends are still read to find the former owner.
			if (e.ModelElement is EntityHasMembers)
			{
				IEnumerable elements = CompartmentItemAddRule.GetEntityForEntityShapeMembersCompartmentFromLastLink((EntityHasMembers)e.ModelElement);
				// Update ShapeElement EntityShape, Compartment MembersCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(EntityShape), "MembersCompartment", repaintOnly);
			}
			if (e.ModelElement is EntityHasCustomMethods)
			{
				IEnumerable elements = CompartmentItemAddRule.GetEntityForEntityShapeCustomMethodsCompartmentFromLastLink((EntityHasCustomMethods)e.ModelElement);
				// Update ShapeElement EntityShape, Compartment CustomMethodsCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(EntityShape), "CustomMethodsCompartment", repaintOnly);
			}
			if (e.ModelElement is DataContractHasDataMembers)
			{
				IEnumerable elements = CompartmentItemAddRule.GetDataContractForDataContractShapeDataMembersCompartmentFromLastLink((DataContractHasDataMembers)e.ModelElement);
				// Update ShapeElement DataContractShape, Compartment DataMembersCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(DataContractShape), "DataMembersCompartment", repaintOnly);
			}
			if (e.ModelElement is FaultContractHasDataMembers)
			{
				IEnumerable elements = CompartmentItemAddRule.GetFaultContractForFaultContractShapeFaultMembersCompartmentFromLastLink((FaultContractHasDataMembers)e.ModelElement);
				// Update ShapeElement FaultContractShape, Compartment FaultMembersCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(FaultContractShape), "FaultMembersCompartment", repaintOnly);
			}
			if (e.ModelElement is DataContractEnumHasEnumNamedValues)
			{
				IEnumerable elements = CompartmentItemAddRule.GetDataContractEnumForDataContractEnumShapeValuesCompartmentFromLastLink((DataContractEnumHasEnumNamedValues)e.ModelElement);
				// Update ShapeElement DataContractEnumShape, Compartment ValuesCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(DataContractEnumShape), "ValuesCompartment", repaintOnly);
			}
			if (e.ModelElement is ServiceHasOperations)
			{
				IEnumerable elements = CompartmentItemAddRule.GetServiceForServiceShapeOperationsCompartmentFromLastLink((ServiceHasOperations)e.ModelElement);
				// Update ShapeElement ServiceShape, Compartment OperationsCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(ServiceShape), "OperationsCompartment", repaintOnly);
			}
		}
	}
	/// <summary>
	/// Change Rule for a compartment item
	/// </summary>
	[RuleOn(typeof(DataMember), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - DataMember
	[RuleOn(typeof(Operation), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - Operation
	[RuleOn(typeof(Member), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - Member
	[RuleOn(typeof(CustomMethod), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - CustomMethod
	[RuleOn(typeof(EnumNamedValue), FireTime = TimeToFire.TopLevelCommit, InitiallyDisabled = true)] // CompartmentItem - EnumNamedValue
	internal sealed class CompartmentItemChangeRule : ChangeRule
	{
		/// <summary>
		/// ChangeRule
		/// </summary>
		/// <param name="e">ElementPropertyChangedEventArgs</param>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			ElementPropertyChanged(e, false);
		}
		internal static void ElementPropertyChanged(ElementPropertyChangedEventArgs e, bool repaintOnly)
		{
			if (e == null)
				throw new ArgumentNullException("e");
			// Only a change to the Name property refreshes the compartment; edits to other
			// properties of the item leave the shape as it is.
			if (e.ModelElement is Member && e.DomainProperty.Id == Member.NameDomainPropertyId)
			{
				IEnumerable elements = CompartmentItemAddRule.GetEntityForEntityShapeMembersCompartment((Member)e.ModelElement);
				// Update ShapeElement EntityShape, Compartment MembersCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(EntityShape), "MembersCompartment", repaintOnly);
			}
			if (e.ModelElement is CustomMethod && e.DomainProperty.Id == CustomMethod.NameDomainPropertyId)
			{
				IEnumerable elements = CompartmentItemAddRule.GetEntityForEntityShapeCustomMethodsCompartment((CustomMethod)e.ModelElement);
				// Update ShapeElement EntityShape, Compartment CustomMethodsCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(EntityShape), "CustomMethodsCompartment", repaintOnly);
			}
			// The same DataMember name change is tested twice on purpose so both possible owners
			// are refreshed: a DataContract here, a FaultContract in the next block. Whichever
			// owner is absent yields an empty collection.
			if (e.ModelElement is DataMember && e.DomainProperty.Id == DataMember.NameDomainPropertyId)
			{
				IEnumerable elements = CompartmentItemAddRule.GetDataContractForDataContractShapeDataMembersCompartment((DataMember)e.ModelElement);
				// Update ShapeElement DataContractShape, Compartment DataMembersCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(DataContractShape), "DataMembersCompartment", repaintOnly);
			}
			if (e.ModelElement is DataMember && e.DomainProperty.Id == DataMember.NameDomainPropertyId)
			{
				IEnumerable elements = CompartmentItemAddRule.GetFaultContractForFaultContractShapeFaultMembersCompartment((DataMember)e.ModelElement);
				// Update ShapeElement FaultContractShape, Compartment FaultMembersCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(FaultContractShape), "FaultMembersCompartment", repaintOnly);
			}
			if (e.ModelElement is EnumNamedValue && e.DomainProperty.Id == EnumNamedValue.NameDomainPropertyId)
			{
				IEnumerable elements = CompartmentItemAddRule.GetDataContractEnumForDataContractEnumShapeValuesCompartment((EnumNamedValue)e.ModelElement);
				// Update ShapeElement DataContractEnumShape, Compartment ValuesCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(DataContractEnumShape), "ValuesCompartment", repaintOnly);
			}
			if (e.ModelElement is Operation && e.DomainProperty.Id == Operation.NameDomainPropertyId)
			{
				IEnumerable elements = CompartmentItemAddRule.GetServiceForServiceShapeOperationsCompartment((Operation)e.ModelElement);
				// Update ShapeElement ServiceShape, Compartment OperationsCompartment
				CompartmentItemAddRule.UpdateCompartments(elements, typeof(ServiceShape), "OperationsCompartment", repaintOnly);
			}
		}
	}
}
