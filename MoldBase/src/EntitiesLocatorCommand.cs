using System.Collections.Generic;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;

namespace MoldBase
{
    /// <summary>
    /// The toolbar button that opens the form generating data contracts from the model's entities.
    /// </summary>
    public class EntitiesLocatorCommand : ToolBarCommandSet
    {
        public override List<ToolBarCommand> GetToolBarCommandSet()
        {
            List<ToolBarCommand> commandSet = new List<ToolBarCommand>();
            commandSet.Add(new ToolBarCommand("Generate Data Contracts from Entities", Resources.Logo, GenerateButtonClicked));
            return commandSet;
        }

        /// <summary>
        /// The form works on the model of the selected element and changes it in one transaction.
        /// </summary>
        private void GenerateButtonClicked(object sender, ModelElementEventArgs e)
        {
            using (EntitiesLocatorForm form = new EntitiesLocatorForm())
            {
                form.SculptureModel = e.SelectedElement.Store.ElementDirectory.FindElements<SculptureModel>()[0];
                form.ShowDialog();
            }
        }
    }
}
