/*
 * Gathers every name a data member or operation type may be set to from the model store and offers
 * them in a drop-down list.
 */
using System.Collections.Generic;
using Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;

namespace MoldBase.Editors
{
    /// <summary>
    /// Drop-down editor that lists every type a data member or an operation may take: data contracts,
    /// enums, collections, built-in data types, external types and "void".
    /// </summary>
    public class ContractTypesEditor : ListEditor
    {
        protected override void FillValues()
        {
            Dictionary<string, string> kvpTypes = new Dictionary<string, string>();
            // Each name is its own key and value; a repeated name overwrites the earlier entry, so
            // a data contract and an enum with the same name show only once.
            foreach (string t in GetContractTypes(this.selectedElement)) kvpTypes[t] = t;
            this.AddKeyValueItems(kvpTypes);
        }

        /// <summary>
        /// Searches the whole store of the element, not only its parent, and adds every built-in
        /// type key plus "void". Names that repeat stay repeated in this list, and Sort uses the
        /// default string comparer, which follows the current culture.
        /// </summary>
        public static List<string> GetContractTypes(ModelElement element)
        {
            List<string> names = new List<string>();
            foreach (DataContract e in element.Store.ElementDirectory.FindElements<DataContract>())
                names.Add(e.Name);
            foreach (DataContractEnum e in element.Store.ElementDirectory.FindElements<DataContractEnum>())
                names.Add(e.Name);
            foreach (DataCollection e in element.Store.ElementDirectory.FindElements<DataCollection>())
                names.Add(e.Name);
            foreach (KeyValuePair<string, string> kvp in Constants.DataTypes.Values)
                names.Add(kvp.Key);
            foreach (ExternalType e in element.Store.ElementDirectory.FindElements<ExternalType>())
                names.Add(e.Name);
            names.Add("void");
            names.Sort();
            return names;
        }
    }
}
