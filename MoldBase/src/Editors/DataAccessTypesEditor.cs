using System;
using System.Collections.Generic;
using Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;


namespace MoldBase.Editors
{
    /// <summary>
    /// Drop-down editor that lists every type a parameter may take: entities, built-in data types,
    /// external types and "void".
    /// </summary>
    public class DataAccessTypesEditor
    : ListEditor
    {
        protected override void FillValues()
        {

            List<string> types = GetDataAccessTypes(this.selectedElement);
            Dictionary<string, string> kvpTypes = new Dictionary<string, string>();
            // The indexer keeps one entry per name, so an entity, data type or external type sharing a
            // name with another entry appears once in the list.
            foreach (string t in types) kvpTypes[t] = t;

            this.AddKeyValueItems(kvpTypes);

        }
        /// <summary>
        /// Rebuilt from the store on every call, so callers may change the returned list without
        /// touching any shared state.
        /// </summary>
        public static List<string> GetDataAccessTypes(ModelElement element)
        {
            List<string> names = new List<string>();            

            foreach (Entity e in element.Store.ElementDirectory.FindElements<Entity>())
                names.Add(e.Name);
            foreach (KeyValuePair<string, string> kvp in Constants.DataTypes.Values)
                names.Add(kvp.Key);
            foreach (ExternalType e in element.Store.ElementDirectory.FindElements<ExternalType>())
                names.Add(e.Name);
            // "void" is always added here; validators that must reject it remove it after the
            // call.
            names.Add("void");
            // Sorted so the drop-down shows names alphabetically whatever order the store returns
            // them in.
            names.Sort();
            return names;


        }
    }
}
