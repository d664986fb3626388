namespace Norderio.Sculpture
{
	/// <summary>
	/// A service operation that owns parameters (DataMember) and fault contract references, and
	/// accepts both when dropped from the toolbox.
	/// </summary>
	[System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainObjectId("07271ded-00e2-4b57-93ed-6e472625365c")]
	[Microsoft.VisualStudio.Modeling.Validation.ValidationState(Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.Operation.DisplayName"
	, typeof(global::Norderio.Sculpture.SculptureDomainModel)
	, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
	)]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.Operation.Description"
	, typeof(global::Norderio.Sculpture.SculptureDomainModel)
	, "Norderio.Sculpture.GeneratedCode.DomainModelResx"
	)]
	public class Operation : global::Norderio.Sculpture.CommentDisconnectableElement
	{
		#region Constructor

		/// <summary>
		/// Operation domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x07271DED,0x00E2,0x4B57,0x93,0xED,0x6E,0x47,0x26,0x25,0x36,0x5C);

		/// <summary>
		/// A constructor that's called when using InfoStructure.
		/// </summary>
		/// <param name="store">Store in which element is to be created.</param>
		/// <param name="propertyAssignments">Values for properties.</param>
		public Operation(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// A constructor that's called when using InfoStructure.
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">Values for properties.</param>
		public Operation(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Role navigation and role Ids
		
		#region Service

		/// <summary>
		/// Service.
		/// </summary>
		public virtual global::Norderio.Sculpture.Service Service
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The Service is found through the Operation role of ServiceHasOperations. The
				// result is null while the operation is not attached to a service.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::Norderio.Sculpture.ServiceHasOperations.OperationDomainRoleId) as global::Norderio.Sculpture.Service;
			}

			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning replaces the owning service link, and assigning null removes it.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::Norderio.Sculpture.ServiceHasOperations.OperationDomainRoleId, value);
			}
		}
		#endregion
		#region FaultContractReferences

		/// <summary>
		/// Fault contract references.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.FaultContractReference> FaultContractReferences
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new live collection view is made on each access. Adding to or removing from it
				// creates or deletes OperationHasFaultContractReferences links.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.FaultContractReference>(this, global::Norderio.Sculpture.OperationHasFaultContractReferences.OperationDomainRoleId);
			}
		}
		#endregion
		#region Parameters

		/// <summary>
		/// Parameters.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataMember> Parameters
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A live view over OperationHasParameters links. Its order is the link order in
				// the store.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.DataMember>(this, global::Norderio.Sculpture.OperationHasParameters.OperationDomainRoleId);
			}
		}
		#endregion
		#endregion

		#region Merging

		/// <summary>
		/// Checks if elements where dropped from the toolbox.
		/// </summary>
		/// <param name="rootElement">A prototype of the element that was dropped from the toolbox.</param>
		/// <param name="elementGroupPrototype">A prototype of the element group being dropped.</param>
		/// <returns>true if element can take part in merging.</returns>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// A null group prototype is rejected outright, but a null rootElement only skips the
			// checks here and falls through to the base decision.
			if (elementGroupPrototype == null)
				throw new global::System.ArgumentNullException("elementGroupPrototype");

			if (rootElement != null)
			{
				// Looks up the prototype's domain class, so subclasses of DataMember or
				// FaultContractReference are accepted too.
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
				if (domainClass.IsDerivedFrom(global::Norderio.Sculpture.DataMember.DomainClassId))
					return true;
				if (domainClass.IsDerivedFrom(global::Norderio.Sculpture.FaultContractReference.DomainClassId))
					return true;
			}
			// Any other element type is left to the base class, which may still accept it.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Handles relate of sub-elements of the generic merge rule.
		/// </summary>
		/// <param name="sourceElement">Element being related to this instance.</param>
		/// <param name="elementGroup">An ElementGroup to add new relationships to.</param>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null)
				throw new global::System.ArgumentNullException("sourceElement");

			// DataMember is tested first. A dropped element that derived from both DataMember and
			// FaultContractReference would therefore become a parameter.
			global::Norderio.Sculpture.DataMember dataMember = sourceElement as global::Norderio.Sculpture.DataMember;
			if (dataMember != null)
			{
				// Adding to Parameters creates the OperationHasParameters link that embeds the
				// dropped element. The early return keeps the base class from relating it again.
				this.Parameters.Add(dataMember);
				return;
			}

			global::Norderio.Sculpture.FaultContractReference faultContractReference = sourceElement as global::Norderio.Sculpture.FaultContractReference;
			if (faultContractReference != null)
			{
				this.FaultContractReferences.Add(faultContractReference);
				return;
			}
			// Types not handled above go to the base class.
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Handles disconnect of sub-elements of the generic merge rule.
		/// </summary>
		/// <param name="sourceElement">Element being disconnected from this instance.</param>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			if (sourceElement == null)
				throw new global::System.ArgumentNullException("sourceElement");

			// The branch order matches MergeRelate, so an element is disconnected from the same
			// relationship it was merged into.
			global::Norderio.Sculpture.DataMember dataMember = sourceElement as global::Norderio.Sculpture.DataMember;
			if (dataMember != null)
			{
				// Removes every link between this operation and the member, including duplicates.
				foreach (global::Norderio.Sculpture.OperationHasParameters link in global::Norderio.Sculpture.OperationHasParameters.GetLinks(this, dataMember))
				{
					global::Microsoft.VisualStudio.Modeling.ElementLink eLink = link;
					// Passing both role ids stops the delete from propagating to either role
					// player. The operation and the data member survive, and only the link is
					// removed.
					eLink.Delete(new global::System.Guid[]
						{
							global::Norderio.Sculpture.OperationHasParameters.OperationDomainRoleId,
							global::Norderio.Sculpture.OperationHasParameters.DataMemberDomainRoleId
						});
				}
				return;
			}

			global::Norderio.Sculpture.FaultContractReference faultContractReference = sourceElement as global::Norderio.Sculpture.FaultContractReference;
			if (faultContractReference != null)
			{
				foreach (global::Norderio.Sculpture.OperationHasFaultContractReferences link in
					global::Norderio.Sculpture.OperationHasFaultContractReferences.GetLinks(this, faultContractReference))
				{
					global::Microsoft.VisualStudio.Modeling.ElementLink eLink = link;
					// The same as for parameters: only the link is deleted, and the fault contract
					// reference itself survives.
					eLink.Delete(new global::System.Guid[]
						{
							global::Norderio.Sculpture.OperationHasFaultContractReferences.OperationDomainRoleId,
							global::Norderio.Sculpture.OperationHasFaultContractReferences.FaultContractReferenceDomainRoleId
						});
				}
				return;
			}
			base.MergeDisconnect(sourceElement);
		}
		#endregion

		#region Validation/Verification Hooks
		/// <summary>
		/// Validation method for the Operation class.
		/// </summary>
		/// <param name="context">Validation context.</param>
		[Microsoft.VisualStudio.Modeling.Validation.ValidationMethod(
			  Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open
			| Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Save
			| Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Menu)]
		public virtual void Validate(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Delegates to the model reached through Service. An operation with no owning service
			// throws NullReferenceException here. The Operation tag selects the validators
			// that apply.
			this.Service.SculptureModel.ExecuteValidators(this, context, Norderio.Sculpture.SerializableTypes.ElementType.Operation);
		}
		#endregion
	}
}
