/*
 * Refreshes diagram compartments when one end of an item relationship is reassigned to a different
 * element. For each of six relationships, such as entity members, data contract members, service
 * operations and enum values, it finds the shapes whose compartment lists those items and passes
 * them to CompartmentItemAddRule.UpdateCompartments with the shape type and compartment name. The
 * framework calls the instance override, which always asks for a full update. Other code can call
 * the static overload directly and pass repaintOnly to ask for a repaint instead.
 */
using System;
using System.Collections;
using Microsoft.VisualStudio.Modeling;

namespace Norderio.Sculpture
{
	// Each attribute registers this rule for one item relationship. It fires once when the top-level
	// transaction commits, so compartments are refreshed from the final state rather than after
	// each intermediate change.
	[RuleOn(typeof(EntityHasMembers), 
		FireTime = TimeToFire.TopLevelCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(DataContractHasDataMembers), 
		FireTime = TimeToFire.TopLevelCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(FaultContractHasDataMembers), 
		FireTime = TimeToFire.TopLevelCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(ServiceHasOperations), 
		FireTime = TimeToFire.TopLevelCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(EntityHasCustomMethods), 
		FireTime = TimeToFire.TopLevelCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations
	[RuleOn(typeof(DataContractEnumHasEnumNamedValues), 
		FireTime = TimeToFire.TopLevelCommit,
		InitiallyDisabled = true)] // Disable at creation to prevent unexpected behavior during cut/copy/paste/merge operations


	#region CompartmentItemRolePlayerChangeRule
	internal sealed class CompartmentItemRolePlayerChangeRule : RolePlayerChangeRule
	{
		/// <summary>
		/// The framework calls this once the rule is enabled; it passes repaintOnly as false so the
		/// compartments are updated, not just repainted.
		/// </summary>
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			RolePlayerChanged(e, false);
		}
		
		/// <summary>
		/// The relationship checks are separate if blocks rather than else-if, so every type the
		/// changed link's implementation class equals or derives from is handled. e.DomainRole is
		/// the role whose player was replaced, and that decides where the affected shapes are
		/// found.
		/// </summary>
		internal static void RolePlayerChanged(RolePlayerChangedEventArgs e, bool repaintOnly)
		{
			#region Member removed from Entity

			// A null argument fails at once with ArgumentNullException instead of a
			// NullReferenceException on the first member access below.
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			IEnumerable selectedElements;
			if (typeof(EntityHasMembers).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				// When the source role changed, the item stays the same but now sits under a
				// different owner, so the shapes are looked up from the link itself. When the item
				// end changed, they are looked up from the new item.
				if (e.DomainRole.IsSource)
				{
					selectedElements = CompartmentItemAddRule.GetEntityForEntityShapeMembersCompartmentFromLastLink((EntityHasMembers)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(EntityShape), "MembersCompartment", repaintOnly);
				}
				else
				{
					// NewRolePlayer is cast to the item type for this relationship; a player of
					// another type throws InvalidCastException here.
					selectedElements = CompartmentItemAddRule.GetEntityForEntityShapeMembersCompartment((Member)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(EntityShape), "MembersCompartment", repaintOnly);
				}
			}
			// This uses the same two-way lookup for custom methods, which share EntityShape with
			// members but refresh a separate compartment.
			if (typeof(EntityHasCustomMethods).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					selectedElements = CompartmentItemAddRule.GetEntityForEntityShapeCustomMethodsCompartmentFromLastLink((EntityHasCustomMethods)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(EntityShape), "CustomMethodsCompartment", repaintOnly);
				}
				else
				{
					selectedElements = CompartmentItemAddRule.GetEntityForEntityShapeCustomMethodsCompartment((CustomMethod)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(EntityShape), "CustomMethodsCompartment", repaintOnly);
				}
			}
			if (typeof(DataContractHasDataMembers).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					selectedElements = CompartmentItemAddRule.GetDataContractForDataContractShapeDataMembersCompartmentFromLastLink((DataContractHasDataMembers)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(DataContractShape), "DataMembersCompartment", repaintOnly);
				}
				else
				{
					selectedElements = CompartmentItemAddRule.GetDataContractForDataContractShapeDataMembersCompartment((DataMember)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(DataContractShape), "DataMembersCompartment", repaintOnly);
				}
			}
			// Fault contracts hold the same DataMember type as data contracts but are routed to
			// FaultContractShape and its FaultMembersCompartment, so the relationship type, not
			// the item type, decides which shape is refreshed.
			if (typeof(FaultContractHasDataMembers).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					selectedElements = CompartmentItemAddRule.GetFaultContractForFaultContractShapeFaultMembersCompartmentFromLastLink((FaultContractHasDataMembers)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(FaultContractShape), "FaultMembersCompartment", repaintOnly);
				}
				else
				{
					selectedElements = CompartmentItemAddRule.GetFaultContractForFaultContractShapeFaultMembersCompartment((DataMember)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(FaultContractShape), "FaultMembersCompartment", repaintOnly);
				}
			}
			if (typeof(DataContractEnumHasEnumNamedValues).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					selectedElements = CompartmentItemAddRule.GetDataContractEnumForDataContractEnumShapeValuesCompartmentFromLastLink((DataContractEnumHasEnumNamedValues)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(DataContractEnumShape), "ValuesCompartment", repaintOnly);
				}
				else
				{
					selectedElements = CompartmentItemAddRule.GetDataContractEnumForDataContractEnumShapeValuesCompartment((EnumNamedValue)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(DataContractEnumShape), "ValuesCompartment", repaintOnly);
				}
			}

			// Service operations are the last case; a relationship matching none of the six types
			// falls through and changes nothing.
			if (typeof(ServiceHasOperations).IsAssignableFrom(e.DomainRelationship.ImplementationClass))
			{
				if (e.DomainRole.IsSource)
				{
					selectedElements = CompartmentItemAddRule.GetServiceForServiceShapeOperationsCompartmentFromLastLink((ServiceHasOperations)e.ElementLink);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(ServiceShape), "OperationsCompartment", repaintOnly);
				}
				else
				{
					selectedElements = CompartmentItemAddRule.GetServiceForServiceShapeOperationsCompartment((Operation)e.NewRolePlayer);
					CompartmentItemAddRule.UpdateCompartments(selectedElements, typeof(ServiceShape), "OperationsCompartment", repaintOnly);
				}
			}
			#endregion //Member removed from Entity

		}
	}
	#endregion CompartmentItemRolePlayerChangeRule

}
