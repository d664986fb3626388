/*
 * Supplies a modal property-grid editor for display styles, which opens the display style form in
 * grid mode preloaded with the current value.
 */
using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;

namespace UIMold.Editors
{
    public class GridDisplayStyleEditor : UITypeEditor
    {
        IWindowsFormsEditorService _wfes;
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            _wfes = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // true disables the text box and list styles.
            DisplayStyleEditorForm fm = new DisplayStyleEditorForm(true);
            if (value != null)
                fm.Value = value.ToString();
            // On Ok the edited string is returned; otherwise the original value comes back
            // unchanged.
            if (_wfes.ShowDialog(fm) == System.Windows.Forms.DialogResult.OK)
            {
                return fm.Value;
            }
            return value;
        }

    }
}
