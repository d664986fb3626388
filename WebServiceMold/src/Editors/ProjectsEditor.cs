using System.ComponentModel;
using Norderio.Sculpture.SerializableTypes;
using Microsoft.VisualStudio.Modeling;
using EnvDTE;
using System;
using System.Windows.Forms.Design;
using System.Collections.Generic;
using Microsoft.Practices.RecipeFramework.Extensions.CommonHelpers;
using Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors;

namespace WebServiceMold.Editors
{
    /// <summary>
    /// Drop-down editor listing every project in the open solution by name.
    /// </summary>
    public class ProjectsEditor : ListEditor
    {
        #region Overides

        /// <summary>
        /// The context is stored here because FillValues takes no arguments and needs it to reach
        /// the selected element.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            _context = context;

            return base.EditValue(context, provider, value);

        }

        protected override void FillValues()
        {
            // Cleared first so that opening the list again does not add the same entries twice.
            values.Clear();

            // Find out our context (in this case, generically use the selected element in the diagram that triggered our action)
            DynamicPropertyCollection origInstance = _context.Instance as DynamicPropertyCollection;
            // The selected model element gives access to the store, which is where the DTE service
            // is obtained.
            ModelElement currentElement = origInstance.SelectedElement;

            // Get the DTE through service locator
            DTE dte = currentElement.Store.GetService(typeof(DTE)) as DTE;

            // Loop through all projects and fill values
            foreach (Project project in new DteHelperEx.ProjectIterator(dte))
            {
                // The project name serves as both key and shown text, so the chosen value is the
                // project name.
                values.Add(project.Name, project.Name);
            }
            // The list is handed to the base editor only after every project has been added.
            AddKeyValueItems(values);
        }

        #endregion

        #region Private Members

        private ITypeDescriptorContext _context = null;
        private Dictionary<string, string> values = new Dictionary<string, string>();

        #endregion
    }
}
