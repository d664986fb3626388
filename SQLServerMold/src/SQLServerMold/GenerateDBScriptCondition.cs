using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture;
using Microsoft.VisualStudio.Modeling;
using System.CodeDom.Compiler;

namespace SQLServerMold
{
    public class GenerateDBScriptCondition: IOutputCondition
    {
        /// <summary>
        /// Identifier that output definitions use to refer to this condition.
        /// </summary>
        public string ConditionId
        {
            get { return "GenerateDBScript"; }
        }
        /// <summary>
        /// Determines whether output is generated for the model of the specific element.
        /// </summary>
        /// <param name="element">The model element that the editor activated on.</param>
        /// <returns>True when the model's GenerateDBScript property is "True".</returns>
        public bool CanGenerate(ModelElement element)
        {
            // Takes the first SculptureModel in the element's store, so the answer is per model,
            // not per element; an empty store makes the indexer throw rather than return false.
            SculptureModel moldModel = element.Store.ElementDirectory.FindElements<SculptureModel>()[0];

            // Exact, case-sensitive string comparison: only "True" enables output, so "true" or a
            // missing value yields false.
            if (SQLServerMold.Helpers.MoldHelper.GetPropertyValue(moldModel, "GenerateDBScript") == "True") return true;
            else return false;
        }
    }
}
