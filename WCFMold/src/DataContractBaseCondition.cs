using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.MoldInterfaces;
using Norderio.Sculpture;

namespace WCFMold
{
    /// <summary>
    /// Generate output for Data Contract Classes Only when a Data Contract exist
    /// </summary>
    public class DataContractBaseCondition : IOutputCondition
    {
        public string ConditionId
        {
            get { return "DataContractBaseCondition"; }
        }
        /// <summary>
        /// Only the model root can pass; any other element type, or a model with zero data
        /// contracts, suppresses the output.
        /// </summary>
        public bool CanGenerate(ModelElement element)
        {
            //Cast to the actual type of Model Element
            if (element is SculptureModel)
            {
                SculptureModel sModel = (SculptureModel)element;
                if (sModel.DataContracts.Count > 0) return true;
            }
            return false;
        }
    }
}
