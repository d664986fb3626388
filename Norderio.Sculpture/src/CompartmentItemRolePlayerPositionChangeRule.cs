/*
 * Refreshes diagram compartments when the items under a parent are reordered, covering the same
 * six item relationships as the role-player change rule. Each RuleOn uses LocalCommit, so the rule
 * runs as each transaction commits, including nested ones, rather than waiting for the outermost
 * commit. Only moves of the item end trigger work. The moved item is used to find the shapes
 * showing its compartment, and those shapes go to CompartmentItemAddRule.UpdateCompartments.
 */
using System;
using System.Collections;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.Win32;

namespace Norderio.Sculpture
{
	[RuleOn(typeof(EntityHasMembers), 
		FireTime = TimeToFire.LocalCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(DataContractHasDataMembers), 
		FireTime = TimeToFire.LocalCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(FaultContractHasDataMembers), 
		FireTime = TimeToFire.LocalCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(EntityHasCustomMethods), 
		FireTime = TimeToFire.LocalCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(DataContractEnumHasEnumNamedValues), 
		FireTime = TimeToFire.LocalCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(ServiceHasOperations), 
		FireTime = TimeToFire.LocalCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations

	#region CompartmentItemRolePlayerPositionChangeRule

	internal sealed class CompartmentItemRolePlayerPositionChangeRule : RolePlayerPositionChangeRule
	{
		/// <summary>
		/// The framework calls this when the rule is enabled; it passes repaintOnly as false so a
		/// full compartment update is requested.
		/// </summary>
		public override void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e)
		{
			RolePlayerPositionChanged(e, false);
		}

		/// <summary>
		/// Other code can call this directly with repaintOnly set to true to request only a
		/// repaint; the value is passed unchanged to every UpdateCompartments call.
		/// </summary>
		internal static void RolePlayerPositionChanged(RolePlayerOrderChangedEventArgs e, bool repaintOnly)
		{
            // Null input throws ArgumentNullException before any member of e is read.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }
            IEnumerable selectedElements;
            // The type checks are independent if blocks, so a link whose implementation class
            // matches several of these types runs each matching branch.
            if (typeof(EntityHasMembers).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
            {
                // CounterpartRolePlayer is the element whose position moved. Only when its role is
                // the non-source end does the branch treat it as the item and cast it, so a
                // reorder reported from the source side is ignored here.
                if (!e.CounterpartDomainRole.IsSource)
                {
                    selectedElements = CompartmentItemAddRule.GetEntityForEntityShapeMembersCompartment((Member)e.CounterpartRolePlayer);
                    CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(EntityShape), "MembersCompartment", repaintOnly);
                }
            }
            if (typeof(EntityHasCustomMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
            {
                if (!e.CounterpartDomainRole.IsSource)
                {
                    selectedElements = CompartmentItemAddRule.GetEntityForEntityShapeCustomMethodsCompartment((CustomMethod)e.CounterpartRolePlayer);
                    CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(EntityShape), "CustomMethodsCompartment", repaintOnly);
                }
            }
            if (typeof(DataContractHasDataMembers).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
            {
                if (!e.CounterpartDomainRole.IsSource)
                {
                    selectedElements = CompartmentItemAddRule.GetDataContractForDataContractShapeDataMembersCompartment((DataMember)e.CounterpartRolePlayer);
                    CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(DataContractShape), "DataMembersCompartment", repaintOnly);
                }
            }
            // This uses the same DataMember cast as the data contract branch but targets
            // FaultContractShape's FaultMembersCompartment, so the relationship type picks the
            // shape.
            if (typeof(FaultContractHasDataMembers).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
            {
                if (!e.CounterpartDomainRole.IsSource)
                {
                    selectedElements = CompartmentItemAddRule.GetFaultContractForFaultContractShapeFaultMembersCompartment((DataMember)e.CounterpartRolePlayer);
                    CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(FaultContractShape), "FaultMembersCompartment", repaintOnly);
                }
            }
            if (typeof(DataContractEnumHasEnumNamedValues).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
            {
                if (!e.CounterpartDomainRole.IsSource)
                {
                    // Enum values refresh the ValuesCompartment of each DataContractEnumShape
                    // found for the moved value.
                    selectedElements = CompartmentItemAddRule.GetDataContractEnumForDataContractEnumShapeValuesCompartment((EnumNamedValue)e.CounterpartRolePlayer);
                    CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(DataContractEnumShape), "ValuesCompartment", repaintOnly);
                }
            }

            // Operations are the last case; any other relationship reaches the end with no
            // compartment touched.
            if (typeof(ServiceHasOperations).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
            {
                if (!e.CounterpartDomainRole.IsSource)
                {
                    selectedElements = CompartmentItemAddRule.GetServiceForServiceShapeOperationsCompartment((Operation)e.CounterpartRolePlayer);
                    CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(ServiceShape), "OperationsCompartment", repaintOnly);
                }
            }
        }

    }
    #endregion CompartmentItemRolePlayerPositionChangeRule

}
