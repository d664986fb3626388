/*
 * Builds the Sculpture designer's toolbox: seven element tools, each carrying a prototype of the
 * domain class it creates, and four connector tools that carry none. CreateToolboxItems opens a
 * temporary Store with the core design surface and Sculpture domain models and starts a
 * transaction. It then adds each item with localized text, bitmap and tooltip from the Sculpture
 * resource manager, building element prototypes through CreateElementToolPrototype. The
 * transaction is rolled back and the store disposed, so only the returned list outlives the call.
 * Every item shares the Require filter ToolboxFilterString, and each connector also carries its
 * own filter constant.
 */
namespace Norderio.Sculpture
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.ComponentModel;
	using System.Resources;
	using System.Windows.Forms;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using Microsoft.VisualStudio.Modeling.Diagrams;

	/// <summary>
	/// Base helper class for domain-specific toolbox customization
	/// </summary>
	public abstract class SculptureToolboxHelperBase
	{
		/// <summary>
		/// Represents the filter string for the Sculpture designer toolbox items
		/// </summary>
		public const string ToolboxFilterString = "Sculpture.1.0";
		/// <summary>
        /// Represents the filter string for the Association domain class
		/// </summary>
		public const string AssociationFilterString = "Association.1.0";
		/// <summary>
        /// Represents the filter string for the EntityTranslator domain class
		/// </summary>
		public const string EntityTranslatorFilterString = "EntityTranslator.1.0";
		/// <summary>
        /// Represents the filter string for the Dependency domain class
		/// </summary>
		public const string DependencyFilterString = "Dependency.1.0";
		/// <summary>
        /// Represents the filter string for the CommentLink domain class
		/// </summary>
		public const string CommentLinkFilterString = "CommentLink.1.0";

		#region Constructor
		/// <summary>
		/// Holds the provider given to the constructor; the null check there keeps it non-null, and
		/// CreateToolboxItems hands it to the temporary Store.
		/// </summary>
		private IServiceProvider sp;
		/// <summary>
		/// SculptureToolboxHelperBase class constructor
		/// </summary>
		/// <param name="serviceProvider">Service provider</param>
		protected SculptureToolboxHelperBase(IServiceProvider serviceProvider)
		{
			// Rejecting null here means ServiceProvider never returns null to derived classes or
			// to CreateToolboxItems.
			if (serviceProvider == null)
			{
				throw new ArgumentNullException("serviceProvider");
			}
			this.sp = serviceProvider;
		}
		#endregion

		/// <summary>
		/// Gets the default toolbox helper service provider
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			// There is no setter, so the provider stays the one given at construction.
			get { return this.sp; }
		}

		/// <summary>
		/// Gets the toolbox tab name
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get
			{
				// Reads the same resource key that every toolbox item uses for its tab name, in
				// the current UI culture, so this name matches the tab the items go on;
				// ResourceManager.GetString returns null when the key is missing.
				return SculptureDomainModel.SingletonResourceManager.GetString("Sculpture ToolsToolboxTab", System.Globalization.CultureInfo.CurrentUICulture);
			}
		}

		/// <summary>
		/// Gets the default toolbox tab number of items
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			// Fixed to match the items CreateToolboxItems adds at positions 1 through 11, which
			// are seven element tools and four connectors; adding or removing an item there means
			// changing this number too.
			get { return 11 ; }
		}

		/// <summary>
		/// Creates a list of modeling toolbox items
		/// </summary>
		/// <returns>List of ModelingToolboxItems</returns>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			// Filled in the order the items are added, which is also their position order.
			List<ModelingToolboxItem> toolboxItemCollection = new List<ModelingToolboxItem>();
			// The store exists only to create prototype elements; the using block disposes it
			// before the method returns.
			using (Store store = new Store(this.ServiceProvider))
			{
                // Both domain models must be loaded before CreateElementToolPrototype runs,
                // because the store's ElementFactory can create only classes from loaded models,
                // such as Entity.DomainClassId.
                store.LoadDomainModels(typeof(CoreDesignSurfaceDomainModel), typeof(SculptureDomainModel));
                // The resource manager and culture are read once and reused for every string and
                // bitmap lookup below.
                ResourceManager resources = SculptureDomainModel.SingletonResourceManager;
                System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;
                // Creating the prototype elements changes the store, which the modeling framework
                // allows only inside a transaction.
                using (Transaction t = store.TransactionManager.BeginTransaction("CreateToolboxItems"))
                {
                    // Arguments in order: item id, position 1, display text, bitmap, tab id and
                    // localized tab name, the help keyword "Entity", tooltip, a prototype for
                    // Entity, and a Require filter so the item shows only in designers declaring
                    // ToolboxFilterString.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "EntityToolboxItem",
                            1,
                            resources.GetString("EntityToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("EntityToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "Entity",
                            resources.GetString("EntityToolboxTooltip", culture),
                            CreateElementToolPrototype(store, Entity.DomainClassId),
                            new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)}
                    ));
                    // Position 2, with the same shape as the Entity item; only the resource keys,
                    // the keyword and the domain class (Service) differ.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "ServiceToolboxItem",
                            2,
                            resources.GetString("ServiceToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("ServiceToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "Service",
                            resources.GetString("ServiceToolboxTooltip", culture),
                            CreateElementToolPrototype(store, Service.DomainClassId),
                            new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)}
                    ));
                    // Position 3; its prototype is built from DataContract.DomainClassId, so using
                    // this tool yields a DataContract element.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "DataContractToolboxItem",
                            3,
                            resources.GetString("DataContractToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("DataContractToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "DataContract",
                            resources.GetString("DataContractToolboxTooltip", culture),
                            CreateElementToolPrototype(store, DataContract.DomainClassId),
                            new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)}
                    ));
                    // Position 4, for DataCollection; each resource key is the class name followed
                    // by ToolboxItem, ToolboxBitmap or ToolboxTooltip.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "DataCollectionToolboxItem",
                            4,
                            resources.GetString("DataCollectionToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("DataCollectionToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "DataCollection",
                            resources.GetString("DataCollectionToolboxTooltip", culture),
                            CreateElementToolPrototype(store, DataCollection.DomainClassId),
                            new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)}
                    ));
                    // Position 5, for DataContractEnum; the bitmap resource passes through
                    // ImageHelper.GetImage and is cast to Bitmap as the constructor requires.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "DataContractEnumToolboxItem",
                            5,
                            resources.GetString("DataContractEnumToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("DataContractEnumToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "DataContractEnum",
                            resources.GetString("DataContractEnumToolboxTooltip", culture),
                            CreateElementToolPrototype(store, DataContractEnum.DomainClassId),
                            new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)}
                    ));
                    // Position 6, for FaultContract, still sharing the tab id "Sculpture
                    // ToolsToolboxTab" with every other item.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "FaultContractToolboxItem",
                            6,
                            resources.GetString("FaultContractToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("FaultContractToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "FaultContract",
                            resources.GetString("FaultContractToolboxTooltip", culture),
                            CreateElementToolPrototype(store, FaultContract.DomainClassId),
                            new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)}
                    ));
                    // Position 7 is the last element tool; its prototype creates a Comment
                    // element.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "CommentToolboxItem",
                            7,
                            resources.GetString("CommentToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("CommentToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "Comment",
                            resources.GetString("CommentToolboxTooltip", culture),
                            CreateElementToolPrototype(store, Comment.DomainClassId),
                            new ToolboxItemFilterAttribute[]{new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require)}
                    ));
                    // First connector, position 8: the prototype argument is null, and besides the
                    // Require filter it has a second filter with AssociationFilterString, which is
                    // Allow-type because the single-argument ToolboxItemFilterAttribute
                    // constructor defaults to Allow.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "AssociationToolboxItem",
                            8,
                            resources.GetString("AssociationToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("AssociationToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "Association",
                            resources.GetString("AssociationToolboxTooltip", culture),
                            null, // This connector has no prototype - it is used for filtering only.
                            new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(AssociationFilterString) }
                    ));
                    // Position 9 follows the same connector pattern, with
                    // EntityTranslatorFilterString as its own filter.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "EntityTranslatorToolboxItem",
                            9,
                            resources.GetString("EntityTranslatorToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("EntityTranslatorToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "EntityTranslator",
                            resources.GetString("EntityTranslatorToolboxTooltip", culture),
                            null, // This connector has no prototype - it is used for filtering only.
                            new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(EntityTranslatorFilterString) }
                    ));
                    // Position 10, tagged with DependencyFilterString.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "DependencyToolboxItem",
                            10,
                            resources.GetString("DependencyToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("DependencyToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "Dependency",
                            resources.GetString("DependencyToolboxTooltip", culture),
                            null, // This connector has no prototype - it is used for filtering only.
                            new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(DependencyFilterString) }
                    ));
                    // Position 11 is the last item, tagged with CommentLinkFilterString; it is the
                    // eleventh entry counted by DefaultToolboxTabToolboxItemsCount.
                    toolboxItemCollection.Add(new ModelingToolboxItem(
                            "CommentLinkToolboxItem",
                            11,
                            resources.GetString("CommentLinkToolboxItem", culture),
                            (Bitmap)ImageHelper.GetImage(resources.GetObject("CommentLinkToolboxBitmap", culture)),
                            "Sculpture ToolsToolboxTab", resources.GetString("Sculpture ToolsToolboxTab", culture),
                            "CommentLink",
                            resources.GetString("CommentLinkToolboxTooltip", culture),
                            null, // This connector has no prototype - it is used for filtering only.
                            new ToolboxItemFilterAttribute[] { new ToolboxItemFilterAttribute(ToolboxFilterString, ToolboxItemFilterType.Require), new ToolboxItemFilterAttribute(CommentLinkFilterString) }
                    ));

                    // Rolling back discards the seven elements created for the prototypes and
                    // leaves the temporary store unchanged; the prototypes were built from those
                    // elements before this point.
                    t.Rollback();
				}
			}
			// Returned after the store is disposed; when no call above throws, the list holds
			// eleven items in position order.
			return toolboxItemCollection;
		}
		/// <summary>
		/// Create an element tool prototype for the toolbox.
		/// </summary>
		/// <param name="store">Toolbox's store</param>
		/// <param name="domainClassId">Domain Class Id</param>
		/// <returns>New ElementGroupPrototype</returns>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			// Needs the class's domain model loaded in store and an open transaction;
			// CreateToolboxItems supplies both before calling here.
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			// The group is created in the store's default partition.
			ElementGroup group = new ElementGroup(store.DefaultPartition);
			// AddGraph puts the new element into the group together with the elements it embeds.
			group.AddGraph(element, true);
			// The prototype made from the group is what the toolbox item holds for creating the
			// element.
			return group.CreatePrototype();
		}
	}
}
