// Stand-in for the Web Service Software Factory's ListEditor: a drop-down UITypeEditor whose
// subclasses fill the list in FillValues.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Microsoft.VisualStudio.Modeling;

namespace Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors
{
    /// <summary>
    /// Shows the keys added by FillValues in a drop-down list and returns the one picked.
    /// </summary>
    public abstract class ListEditor : UITypeEditor
    {
        /// <summary>
        /// The model element whose property is edited, or null when the grid shows something else.
        /// </summary>
        protected ModelElement selectedElement;

        private List<string> keys = new List<string>();

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            object instance = context != null ? context.Instance : null;
            ICustomTypeDescriptor descriptor = instance as ICustomTypeDescriptor;
            // A custom type descriptor, asked for the owner of no property, gives the object it wraps.
            if (descriptor != null)
                instance = descriptor.GetPropertyOwner(null);
            selectedElement = instance as ModelElement;

            keys.Clear();
            FillValues();

            IWindowsFormsEditorService editorService = provider == null ? null : provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
            if (editorService == null)
                return value;
            ListBox list = new ListBox();
            list.BorderStyle = BorderStyle.None;
            list.Items.AddRange(keys.ToArray());
            list.SelectedItem = value as string;
            list.Click += delegate { editorService.CloseDropDown(); };
            editorService.DropDownControl(list);
            return list.SelectedItem != null ? list.SelectedItem : value;
        }

        /// <summary>
        /// Fills the list through AddKeyValueItems; called on every EditValue.
        /// </summary>
        protected abstract void FillValues();

        /// <summary>
        /// Adds the keys of the items to the list; the key is what is shown and returned.
        /// </summary>
        protected void AddKeyValueItems<T>(IDictionary<string, T> items)
        {
            keys.AddRange(items.Keys);
        }
    }
}
