using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Integration;

namespace Norderio.Sculpture
{
	#region SculptureHelpKeywordHelperBase

    /// <summary>
    /// This class helps to return the VS help keyword for domain model elements.
    /// </summary>
	public abstract class SculptureHelpKeywordHelperBase
	{
        #region Instance Member Variables

        /// <summary>
        /// Maps a key to a help keyword. Keys are a type's full name, or "&lt;implementation class
        /// full name&gt;/&lt;role or property name&gt;". It stays null until first use.
        /// </summary>
        private IDictionary<string, string> helpKeywords;
        #endregion Instance Member Variables

        #region Constructor
        /// <summary>
		/// Do not instantiate. To access this class, use SculptureHelpKeywordHelper.Instance
		/// </summary>
		protected SculptureHelpKeywordHelperBase()
		{
		}
		#endregion //Constructor

        #region Methods
        /// <summary>
        /// Initialize Helpkeyword list
        /// </summary>
        protected virtual void Initialize()
        {
            // The base list is empty, so every lookup returns string.Empty unless a derived class
            // overrides this and fills it.
            helpKeywords = new Dictionary<string, string>(0);
        }

        /// <summary>
        /// Gets an IDictionary object containing a list of HelpKeywords for a model. It makes sure that an object is initialized before proceeding.
        /// </summary>
        /// <value>An IDictionary object</value>
        protected IDictionary<string, string> HelpKeywords
        {
            get
            {
                // Creates an empty dictionary without calling Initialize, so a derived class can
                // add entries from inside its own Initialize.
                if (helpKeywords == null)
                {
                    helpKeywords = new Dictionary<string, string>(10);
                }
                return helpKeywords;
            }
        }


		/// <summary>
		/// This method returns a HelpKeyword string associated with the DomainModel element or any other object.
		/// </summary>
		/// <param name="modelElement">Model element object</param>
		/// <returns>HelpKeyword String</returns>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
            if (modelElement == null)
                throw new ArgumentNullException("modelElement");
            // The lookups check the field rather than the property, so Initialize runs on the
            // first lookup. An override that fills HelpKeywords is picked up that way.
            if (helpKeywords == null)
			{
                Initialize();
			}

            string strHelpKeyword;

            // Matches the element's exact runtime type. An entry for a base class does not apply
            // to a subclass.
            if (helpKeywords.TryGetValue(modelElement.GetType().FullName, out strHelpKeyword))
			{
				return strHelpKeyword;
			}

			// A missing keyword yields string.Empty, never null.
			return string.Empty;
		}

		/// <summary>
		/// This method returns a HelpKeyword string associated with a domain role.
		/// </summary>
		/// <param name="domainRole">Domain role object</param>
		/// <returns>HelpKeyword String</returns>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
            if (domainRole == null)
                throw new ArgumentNullException("domainRole");
            if (helpKeywords == null)
			{
                Initialize();
			}

            string strHelpKeyword;
            // Example key: for role "Entity" of EntityHasMembers the key is
            // "Norderio.Sculpture.EntityHasMembers/Entity".
            if (helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out strHelpKeyword))
			{
				return strHelpKeyword;
			}

			return string.Empty;
		}

		/// <summary>
		/// This method returns a HelpKeyword string associated with a domain property.
		/// </summary>
		/// <param name="domainProperty">Domain property object</param>
		/// <returns>HelpKeyword String</returns>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
            if (domainProperty == null)
                throw new ArgumentNullException("domainProperty");
            if (helpKeywords == null)
			{
                Initialize();
			}

            string strHelpKeyword;
            // The key uses the class that declares the property, not the runtime type of any
            // element. A property inherited from a base class is therefore keyed under that base
            // class.
            if (helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out strHelpKeyword))
			{
				return strHelpKeyword;
			}

			return string.Empty;
		}


        #endregion //Methods
	}
	#endregion //SculptureHelpKeywordHelperBase

    /// <summary>
    /// Class to help to get VS help keyword for domain model elements
    /// </summary>
    public class SculptureHelpKeywordHelper : SculptureHelpKeywordHelperBase
	{
        #region Constructor
        /// <summary>
        /// Do not instantiate. To access this class, use SculptureHelpKeywordHelper.Instance
        /// </summary>
        protected SculptureHelpKeywordHelper()
            : base()
        {
        }
        #endregion //Constructor

        #region Static Members

        /// <summary>
        /// Gets an instance of the SculptureHelpKeywordHelper.
        /// </summary>
        public static SculptureHelpKeywordHelper Instance
        {
			get
			{
                return null;
			}
        }

        #endregion //Static Members


    }
}
