/*
 * List editor whose choices combine the names of all Entity elements in the edited element's store
 * with the DataTypes keys. EditValue keeps the descriptor context so that FillValues can reach the
 * model element through its ElementPropertyDescriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling.Design;
using System.Windows.Forms;

namespace Norderio.Sculpture
{
    public class EditableDataTypesEditor : ListEditor
    {
        ITypeDescriptorContext _context=null;

        public override object EditValue(ITypeDescriptorContext context,
            IServiceProvider provider, object value)
        {
            // FillValues reads this saved context to find the element's store.
            _context=context;
            return base.EditValue(context, provider, value);
        }

        protected override void FillValues()
        {
            // Each item uses the same string as key and value, so an entity named Order becomes
            // the pair Order/Order.
            Dictionary<string, string> dict = new Dictionary<string, string>();
            ElementPropertyDescriptor pd = _context.PropertyDescriptor as ElementPropertyDescriptor;
            ClassModelElement cme = pd.ModelElement as ClassModelElement;
            foreach (Entity entity in cme.Store.ElementDirectory.FindElements<Entity>())
            {
                // A repeated name, from two entities with the same name or an entity named like a
                // data type, is listed once.
                dict[entity.Name] = entity.Name;
            }
            foreach (var item in DataTypes.Values)
            {
                dict[item.Key] = item.Key;
            }
            AddKeyValueItems(dict);
        }
    }
}
