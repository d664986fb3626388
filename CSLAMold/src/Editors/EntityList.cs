/*
 * Drop-down list editor that offers the names of all entities in the model store, sorted.
 * EditValue stores the type descriptor context before handing off to the base ListEditor.
 * FillValues reads the selected element through that stored context, which only EditValue sets, so
 * it needs EditValue to have run first.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors;
using Norderio.Sculpture;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using System.Collections.Generic;



namespace CSLAMold.Editors
{
    public class EntityList : ListEditor
    {
        private ITypeDescriptorContext _context = null;

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            _context = context;
            return base.EditValue(context, provider, value);
        }

        protected override void FillValues()
        {

            DynamicPropertyCollection col = _context.Instance as DynamicPropertyCollection;

            ModelElement element = col.SelectedElement;

            List<string> types = GetTypes(element);

            Dictionary<string, string> values = new Dictionary<string, string>();

            foreach (string item in types)
            {
                // Each name is both key and display text; Dictionary.Add throws if two entities
                // share a name.
                values.Add(item, item);
            }

            this.AddKeyValueItems(values);
        }

        public List<string> GetTypes(ModelElement element)
        {
            List<string> types = new List<string>();

            foreach (Entity item in element.Store.ElementDirectory.FindElements<Entity>())
            {
                types.Add(item.Name);
            }

            // Sorting uses the default string comparison, so entities Order and Customer are
            // listed as Customer, Order.
            types.Sort();

            return types;
        }
    }
}
