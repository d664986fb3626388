using System.Collections.Generic;
using System.Windows.Forms;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using UIMold.Helpers;

namespace UIMold.CommandSet
{
    /// <summary>
    /// The toolbar button that opens the Menu Manager on the model's MenuInfo.
    /// </summary>
    public class MenuManagerCommand : ToolBarCommandSet
    {
        public override List<ToolBarCommand> GetToolBarCommandSet()
        {
            List<ToolBarCommand> commandSet = new List<ToolBarCommand>();
            commandSet.Add(new ToolBarCommand("Menu Manager", null, MenuManagerButtonClicked));
            return commandSet;
        }

        /// <summary>
        /// The form does not write the model; its MenuInfoString is written back on OK.
        /// </summary>
        private void MenuManagerButtonClicked(object sender, ModelElementEventArgs e)
        {
            SculptureModel model = e.SelectedElement.Store.ElementDirectory.FindElements<SculptureModel>()[0];
            using (MenuManagerForm form = new MenuManagerForm(model))
            {
                if (form.ShowDialog() == DialogResult.OK)
                    MoldHelper.SetPropertyValue(model, "MenuInfo", form.MenuInfoString);
            }
        }
    }
}
