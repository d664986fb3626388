#region namespaces
using System.Windows.Forms;
using System.ComponentModel;
using Norderio.Sculpture.SerializableTypes;
#endregion

namespace Norderio.Sculpture.Controls
{
    /// <summary>
    /// Property grid that, for a selected dynamic property whose editor does not accept other
    /// values, swallows every previewed key so only the list, pop-up editor or arrows change it.
    /// </summary>
    public class SculpturePropertyGrid : PropertyGrid
    {

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Non-dynamic descriptors and an empty selection fall through to the standard key
            // preview.
            if (SelectedGridItem != null && SelectedGridItem.PropertyDescriptor is DynamicPropertyDescriptor)
            {
                // Returning true marks the message handled, so the grid's edit box never receives
                // it.
                DynamicProperty prop = (SelectedGridItem.PropertyDescriptor as DynamicPropertyDescriptor).Property;
                // Disable the ability to enter characters in dropdown menus
                // (as opposed to pressing TAB/SPACE to pop open the designed
                // type editor or yet, use the up/down arrows to change the
                // value in the dropdown list!

                if (!prop.PropertyEditor.AcceptOtherValues)
                {
                    // Do not contaminate the key preview, this will make it return false
                    // on the next calls!
                    return true;
                }
                // this prevents the property grid to stop accepting keys on COMBO list.
                return base.ProcessKeyPreview(ref m);
            }
            return base.ProcessKeyPreview(ref m);
        }
    }
}
