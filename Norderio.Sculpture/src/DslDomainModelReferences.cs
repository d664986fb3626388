namespace Norderio.Sculpture
{
	#region Domain-specific type CustomMethodHasParameters

	/// <summary>
	/// A link connecting a Custom Method to its parameters.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("1c670e33-b7ea-482e-a155-fae8e44c210a")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.CustomMethodHasParameters.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.CustomMethodHasParameters.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	public class CustomMethodHasParameters : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor

		/// <summary>
		/// CustomMethodHasParameters domain class constructor.
		/// </summary>
		/// <param name="source">Source Custom Method in the link.</param>
		/// <param name="target">Target Parameter in the link.</param>
		public CustomMethodHasParameters(global::Norderio.Sculpture.CustomMethod source, global::Norderio.Sculpture.Parameter target)
			: base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CustomMethodHasParameters.CustomMethodDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(CustomMethodHasParameters.ParameterDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// CustomMethodHasParameters domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CustomMethodHasParameters(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}

		/// <summary>
		/// CustomMethodHasParameters domain class constructor.
		/// </summary>
		/// <param name="store">Store in which element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id assignments.</param>
		public CustomMethodHasParameters(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// CustomMethodHasParameters domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public CustomMethodHasParameters(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// CustomMethodHasParameters domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id assignments.</param>
		public CustomMethodHasParameters(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Domain properties and events

		/// <summary>
		/// DomainRole CustomMethod.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="Parameters", PropertyDisplayNameKey="Norderio.Sculpture.CustomMethodHasParameters/CustomMethod.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("b9a3dbb3-5f6d-4d1d-99cf-f5479278a446")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.CustomMethodHasParameters/CustomMethod.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.CustomMethodHasParameters/CustomMethod.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.CustomMethod CustomMethod
		{
			// The debugger steps over these accessors. Breakpoints set inside them are still hit.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the source role player, the custom method that embeds the parameter. The
				// Parameter role propagates delete and copy, so deleting or copying this method
				// carries over to its parameters.
				return ((global::Norderio.Sculpture.CustomMethod)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, Norderio.Sculpture.CustomMethodHasParameters.CustomMethodDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this link to a different source element instead of creating a new link.
				// This must run inside a store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, Norderio.Sculpture.CustomMethodHasParameters.CustomMethodDomainRoleId, value);
			}
		}
		#endregion

		#region Domain role accessors

		/// <summary>
		/// Get the CustomMethod instance.
		/// </summary>
		/// <param name="element">Parameter instance.</param>
		/// <returns>CustomMethod instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.CustomMethod GetCustomMethod(global::Norderio.Sculpture.Parameter element)
		{
			// Looks up from the Parameter end and returns the element at the opposite role. The
			// cast with "as" yields null when the parameter has no link, instead of throwing.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, Norderio.Sculpture.CustomMethodHasParameters.ParameterDomainRoleId) as global::Norderio.Sculpture.CustomMethod;
		}

		/// <summary>
		/// Set or change the CustomMethod instance.
		/// </summary>
		/// <param name="element">Parameter instance.</param>
		/// <param name="newCustomMethod">new CustomMethod instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetCustomMethod(global::Norderio.Sculpture.Parameter element, global::Norderio.Sculpture.CustomMethod newCustomMethod)
		{
			// Re-parents the parameter by pointing its side of the relationship at
			// newCustomMethod. Like any change to the store, this must run inside a Modeling SDK
			// transaction.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, Norderio.Sculpture.CustomMethodHasParameters.ParameterDomainRoleId, newCustomMethod);
		}

		/// <summary>
		/// DomainRole Parameter.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="CustomMethod", PropertyDisplayNameKey="Norderio.Sculpture.CustomMethodHasParameters/Parameter.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("1d062e04-3381-48cc-8286-296917931415")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.CustomMethodHasParameters/Parameter.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.CustomMethodHasParameters/Parameter.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.Parameter Parameter
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the target role player, the embedded parameter. This end is the one
				// removed or copied along with the custom method.
				return ((global::Norderio.Sculpture.Parameter)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, Norderio.Sculpture.CustomMethodHasParameters.ParameterDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Points this link at a different parameter. The parameter previously on this end
				// loses this link to its custom method.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, Norderio.Sculpture.CustomMethodHasParameters.ParameterDomainRoleId, value);
			}
		}
		#endregion

		#region Static methods

		/// <summary>
		/// Get all the Parameter instances connected via CustomMethodHasParameters relationship(s)
		/// to the given source CustomMethod instance.
		/// </summary>
		/// <param name="element">Source instance.</param>
		/// <returns>A list of Parameter instances. The returned instance collection can be empty.</returns>
		/// <remarks>A list of links as well as the Parameter instances can be retrieved using GetLinksToParameters method.
		/// LinkToTarget may return null but Target cannot be null.
		/// </remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Parameter> GetParameters(global::Norderio.Sculpture.CustomMethod element)
		{
			// Each call builds a new collection over the links at the CustomMethod role of
			// element. It holds the parameters this method owns and can be empty.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.Parameter>(element, Norderio.Sculpture.CustomMethodHasParameters.CustomMethodDomainRoleId);
		}

		/// <summary>
		/// Gets the list of links to Parameter instance(s).
		/// </summary>
		/// <param name="customMethodInstance">CustomMethod instance.</param>
		/// <returns>List of CustomMethodHasParameters links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.CustomMethodHasParameters> GetLinksToParameters(Norderio.Sculpture.CustomMethod customMethodInstance)
		{
			// Returns the link objects themselves, for callers that need a specific link rather
			// than the parameter it reaches, for example to delete one link.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.CustomMethodHasParameters>(customMethodInstance, Norderio.Sculpture.CustomMethodHasParameters.CustomMethodDomainRoleId);
		}

		/// <summary>
		/// Gets the link to CustomMethod instance.
		/// </summary>
		/// <param name="parameterInstance">Parameter instance.</param>
		/// <returns>CustomMethodHasParameters link.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.CustomMethodHasParameters GetLinkToCustomMethod(Norderio.Sculpture.Parameter parameterInstance)
		{
			// Queried from the Parameter role, so only the link that makes this parameter a child
			// is found.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.CustomMethodHasParameters> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.CustomMethodHasParameters>(parameterInstance, Norderio.Sculpture.CustomMethodHasParameters.ParameterDomainRoleId);
			// Debug.Assert runs only in Debug builds. In a Release build the count is never
			// checked, and the method returns the first link it finds. The Parameter role has
			// multiplicity One, so a parameter should never have more than one link to a custom
			// method.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Parameter not obeyed.");
			// Returns null when the parameter has no link to a custom method. Callers must handle
			// that case even though the role's multiplicity is One.
			return (links.Count == 0) ? null : links[0];
		}

		/// <summary>
		/// Get all the CustomMethodHasParameters links associated with a pair of CustomMethod and Parameter instances.
		/// </summary>
		/// <param name="source">Source CustomMethod instance.</param>
		/// <param name="target">Target Parameter instance.</param>
		/// <returns>An instance collection of CustomMethodHasParameters links.</returns>
		/// <remarks>An empty collection is returned if there are no links.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.CustomMethodHasParameters> GetLinks(Norderio.Sculpture.CustomMethod source, Norderio.Sculpture.Parameter target)
		{
			// Scans every link at the CustomMethod role of source, so the cost grows with the
			// number of parameters the method owns. Matches are collected rather than returning
			// early, so any duplicate links for the same pair all appear.
			global::System.Collections.Generic.List<Norderio.Sculpture.CustomMethodHasParameters> foundLinks = new global::System.Collections.Generic.List<Norderio.Sculpture.CustomMethodHasParameters>();
			global::System.Collections.Generic.IList<Norderio.Sculpture.CustomMethodHasParameters> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.CustomMethodHasParameters>(source, Norderio.Sculpture.CustomMethodHasParameters.CustomMethodDomainRoleId);
			foreach (Norderio.Sculpture.CustomMethodHasParameters link in links)
			{
				// Equals is called on target, so target must not be null, or this throws
				// NullReferenceException. The call is on target because link.Parameter is the
				// value being compared against it.
				if (target.Equals(link.Parameter))
				{
					foundLinks.Add(link);
				}
			}
			// Never returns null; the result is an empty read-only collection when no link
			// matches. AsReadOnly wraps this list, so callers cannot add to or remove from the
			// result.
			return foundLinks.AsReadOnly();
		}

		/// <summary>
		/// Get the CustomMethodHasParameters link associated with a pair of CustomMethod and Parameter instances.
		/// </summary>
		/// <param name="source">Source CustomMethod instance.</param>
		/// <param name="target">Target Parameter instance.</param>
		/// <returns>A CustomMethodHasParameters instance or null if it does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.CustomMethodHasParameters GetLink(global::Norderio.Sculpture.CustomMethod source, global::Norderio.Sculpture.Parameter target)
		{
			// Stops at the first matching link. If the same pair is linked more than once, any
			// later duplicates are ignored here and are only visible through GetLinks.
			global::System.Collections.Generic.IList<Norderio.Sculpture.CustomMethodHasParameters> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.CustomMethodHasParameters>(source, Norderio.Sculpture.CustomMethodHasParameters.CustomMethodDomainRoleId);
			foreach (Norderio.Sculpture.CustomMethodHasParameters link in links)
			{
				// Same precondition as GetLinks: target must not be null, because Equals is called
				// on it.
				if (target.Equals(link.Parameter))
				{
					return link;
				}
			}
			// Null means no link joins this source and target. It does not mean the target has no
			// owner, because the target may belong to another custom method.
			return null;
		}

		#endregion

		#region Static fields

		/// <summary>
		/// Domain Class ID for CustomMethodHasParameters
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x1c670e33, 0xb7ea, 0x482e, 0xa1, 0x55, 0xfa, 0xe8, 0xe4, 0x4c, 0x21, 0xa);

		/// <summary>
		/// Domain Role Guid for CustomMethod
		/// </summary>
		public static readonly global::System.Guid CustomMethodDomainRoleId = new global::System.Guid(0xb9a3dbb3, 0x5f6d, 0x4d1d, 0x99, 0xcf, 0xf5, 0x47, 0x92, 0x78, 0xa4, 0x46);

		/// <summary>
		/// Domain Role Guid for Parameter
		/// </summary>
		public static readonly global::System.Guid ParameterDomainRoleId = new global::System.Guid(0x1d062e04, 0x3381, 0x48cc, 0x82, 0x86, 0x29, 0x69, 0x17, 0x93, 0x14, 0x15);
		#endregion
	}
	#endregion

	#region Domain-specific type SculptureModelHasExternalTypes

	/// <summary>
	/// A link connecting a Sculpture Model to its external types.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("6d81ef73-f154-4a7b-b557-6b6732a751c9")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SculptureModelHasExternalTypes.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SculptureModelHasExternalTypes.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	public class SculptureModelHasExternalTypes : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor

		/// <summary>
		/// SculptureModelHasExternalTypes domain class constructor.
		/// </summary>
		/// <param name="source">Source Sculpture Model in the link.</param>
		/// <param name="target">Target External Type in the link.</param>
		public SculptureModelHasExternalTypes(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.ExternalType target)
			: base(source != null ? source.Partition : null, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] { new global::Microsoft.VisualStudio.Modeling.RoleAssignment(SculptureModelHasExternalTypes.SculptureModelDomainRoleId, source), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(SculptureModelHasExternalTypes.ExternalTypeDomainRoleId, target) }, null)
		{
		}

		/// <summary>
		/// SculptureModelHasExternalTypes domain class constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public SculptureModelHasExternalTypes(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(store, roleAssignments, null)
		{
		}

		/// <summary>
		/// SculptureModelHasExternalTypes domain class constructor.
		/// </summary>
		/// <param name="store">Store in which element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id assignments.</param>
		public SculptureModelHasExternalTypes(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// SculptureModelHasExternalTypes domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public SculptureModelHasExternalTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// SculptureModelHasExternalTypes domain class constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id assignments.</param>
		public SculptureModelHasExternalTypes(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#endregion

		#region Domain properties and events

		/// <summary>
		/// DomainRole SculptureModel.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName="ExternalTypes", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasExternalTypes/SculptureModel.PropertyDisplayName", Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("b17e9fb6-7f31-4070-bc5f-a3348540675f")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SculptureModelHasExternalTypes/SculptureModel.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SculptureModelHasExternalTypes/SculptureModel.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.SculptureModel SculptureModel
		{
			// The debugger steps over these accessors. Breakpoints set inside them are still hit.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the source role player, the model that embeds the external type. The
				// ExternalType role propagates delete and copy, so deleting or copying the model
				// carries over to its external types.
				return ((global::Norderio.Sculpture.SculptureModel)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, Norderio.Sculpture.SculptureModelHasExternalTypes.SculptureModelDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this link to a different model. This must run inside a store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, Norderio.Sculpture.SculptureModelHasExternalTypes.SculptureModelDomainRoleId, value);
			}
		}
		#endregion

		#region Domain role accessors

		/// <summary>
		/// Get the SculptureModel instance.
		/// </summary>
		/// <param name="element">ExternalType instance.</param>
		/// <returns>SculptureModel instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModel GetSculptureModel(global::Norderio.Sculpture.ExternalType element)
		{
			// Looks up from the ExternalType end. The cast with "as" gives null when no model owns
			// the element.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, Norderio.Sculpture.SculptureModelHasExternalTypes.ExternalTypeDomainRoleId) as global::Norderio.Sculpture.SculptureModel;
		}

		/// <summary>
		/// Set or change the SculptureModel instance.
		/// </summary>
		/// <param name="element">ExternalType instance.</param>
		/// <param name="newSculptureModel">new SculptureModel instance.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetSculptureModel(global::Norderio.Sculpture.ExternalType element, global::Norderio.Sculpture.SculptureModel newSculptureModel)
		{
			// Re-parents the external type by setting its side of the relationship to
			// newSculptureModel. This must run inside a store transaction.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, Norderio.Sculpture.SculptureModelHasExternalTypes.ExternalTypeDomainRoleId, newSculptureModel);
		}

		/// <summary>
		/// DomainRole ExternalType.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName="SculptureModel", PropertyDisplayNameKey="Norderio.Sculpture.SculptureModelHasExternalTypes/ExternalType.PropertyDisplayName", PropagatesDelete=true, PropagatesCopy=true, Multiplicity=global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("063b46ba-330e-4800-9bc1-8a7e66fc11dd")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("Norderio.Sculpture.SculptureModelHasExternalTypes/ExternalType.Description", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("Norderio.Sculpture.SculptureModelHasExternalTypes/ExternalType.DisplayName", typeof(global::Norderio.Sculpture.SculptureDomainModel), "Norderio.Sculpture.GeneratedCode.DomainModelResx")]
		public virtual global::Norderio.Sculpture.ExternalType ExternalType
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the target role player, the embedded external type.
				return ((global::Norderio.Sculpture.ExternalType)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, Norderio.Sculpture.SculptureModelHasExternalTypes.ExternalTypeDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Points this link at a different external type. The previous one loses this link
				// to its model.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, Norderio.Sculpture.SculptureModelHasExternalTypes.ExternalTypeDomainRoleId, value);
			}
		}
		#endregion

		#region Static methods

		/// <summary>
		/// Get all the ExternalType instances connected via SculptureModelHasExternalTypes relationship(s)
		/// to the given source SculptureModel instance.
		/// </summary>
		/// <param name="element">Source instance.</param>
		/// <returns>A list of ExternalType instances. The returned instance collection can be empty.</returns>
		/// <remarks>A list of links as well as the ExternalType instances can be retrieved using GetLinksToExternalTypes method.
		/// LinkToTarget may return null but Target cannot be null.
		/// </remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.ExternalType> GetExternalTypes(global::Norderio.Sculpture.SculptureModel element)
		{
			// Each call builds a new collection over the links at the SculptureModel role. It
			// lists the external types the model owns and can be empty.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::Norderio.Sculpture.ExternalType>(element, Norderio.Sculpture.SculptureModelHasExternalTypes.SculptureModelDomainRoleId);
		}

		/// <summary>
		/// Gets the list of links to ExternalType instance(s).
		/// </summary>
		/// <param name="sculptureModelInstance">SculptureModel instance.</param>
		/// <returns>List of SculptureModelHasExternalTypes links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.SculptureModelHasExternalTypes> GetLinksToExternalTypes(Norderio.Sculpture.SculptureModel sculptureModelInstance)
		{
			// Returns the link objects rather than the external types, for callers that need the
			// link itself.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasExternalTypes>(sculptureModelInstance, Norderio.Sculpture.SculptureModelHasExternalTypes.SculptureModelDomainRoleId);
		}

		/// <summary>
		/// Gets the link to SculptureModel instance.
		/// </summary>
		/// <param name="externalTypeInstance">ExternalType instance.</param>
		/// <returns>SculptureModelHasExternalTypes link.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasExternalTypes GetLinkToSculptureModel(Norderio.Sculpture.ExternalType externalTypeInstance)
		{
			// Debug.Assert runs only in Debug builds. A Release build returns the first link
			// without checking the count. The ExternalType role has multiplicity One, so an
			// external type should have at most one owning model.
			global::System.Collections.Generic.IList<global::Norderio.Sculpture.SculptureModelHasExternalTypes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasExternalTypes>(externalTypeInstance, Norderio.Sculpture.SculptureModelHasExternalTypes.ExternalTypeDomainRoleId);
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of ExternalType not obeyed.");
			// Returns null when the external type has no link to a model.
			return (links.Count == 0) ? null : links[0];
		}

		/// <summary>
		/// Get all the SculptureModelHasExternalTypes links associated with a pair of SculptureModel and ExternalType instances.
		/// </summary>
		/// <param name="source">Source SculptureModel instance.</param>
		/// <param name="target">Target ExternalType instance.</param>
		/// <returns>An instance collection of SculptureModelHasExternalTypes links.</returns>
		/// <remarks>An empty collection is returned if there are no links.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<Norderio.Sculpture.SculptureModelHasExternalTypes> GetLinks(Norderio.Sculpture.SculptureModel source, Norderio.Sculpture.ExternalType target)
		{
			global::System.Collections.Generic.List<Norderio.Sculpture.SculptureModelHasExternalTypes> foundLinks = new global::System.Collections.Generic.List<Norderio.Sculpture.SculptureModelHasExternalTypes>();
			// Scans every external type link of the model, so the cost grows with the number of
			// external types the model holds. All matches are collected, so duplicate links for
			// the pair are all returned.
			global::System.Collections.Generic.IList<Norderio.Sculpture.SculptureModelHasExternalTypes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasExternalTypes>(source, Norderio.Sculpture.SculptureModelHasExternalTypes.SculptureModelDomainRoleId);
			foreach (Norderio.Sculpture.SculptureModelHasExternalTypes link in links)
			{
				// Equals is called on target, so target must not be null, or this throws
				// NullReferenceException.
				if (target.Equals(link.ExternalType))
				{
					foundLinks.Add(link);
				}
			}
			// Never returns null; when nothing matches, the result is an empty read-only
			// collection.
			return foundLinks.AsReadOnly();
		}

		/// <summary>
		/// Get the SculptureModelHasExternalTypes link associated with a pair of SculptureModel and ExternalType instances.
		/// </summary>
		/// <param name="source">Source SculptureModel instance.</param>
		/// <param name="target">Target ExternalType instance.</param>
		/// <returns>A SculptureModelHasExternalTypes instance or null if it does not exist.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Norderio.Sculpture.SculptureModelHasExternalTypes GetLink(global::Norderio.Sculpture.SculptureModel source, global::Norderio.Sculpture.ExternalType target)
		{
			// Returns at the first match, so later duplicate links for the same pair are not
			// reported here.
			global::System.Collections.Generic.IList<Norderio.Sculpture.SculptureModelHasExternalTypes> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::Norderio.Sculpture.SculptureModelHasExternalTypes>(source, Norderio.Sculpture.SculptureModelHasExternalTypes.SculptureModelDomainRoleId);
			foreach (Norderio.Sculpture.SculptureModelHasExternalTypes link in links)
			{
				// Same precondition as GetLinks: target must not be null.
				if (target.Equals(link.ExternalType))
				{
					return link;
				}
			}
			// Null only means this model and this external type are not linked to each other.
			return null;
		}

		#endregion

		#region Static fields

		/// <summary>
		/// Domain Class ID for SculptureModelHasExternalTypes
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x6d81ef73, 0xf154, 0x4a7b, 0xb5, 0x57, 0x6b, 0x67, 0x32, 0xa7, 0x51, 0xc9);

		/// <summary>
		/// Domain Role Guid for SculptureModel
		/// </summary>
		public static readonly global::System.Guid SculptureModelDomainRoleId = new global::System.Guid(0xb17e9fb6, 0x7f31, 0x4070, 0xbc, 0x5f, 0xa3, 0x34, 0x85, 0x40, 0x67, 0x5f);

		/// <summary>
		/// Domain Role Guid for ExternalType
		/// </summary>
		public static readonly global::System.Guid ExternalTypeDomainRoleId = new global::System.Guid(0x63b46ba, 0x330e, 0x4800, 0x9b, 0xc1, 0x8a, 0x7e, 0x66, 0xfc, 0x11, 0xdd);
		#endregion
	}
	#endregion
}
