/*
 * An output condition that lets every model element generate except entities whose IsManagedEntity
 * property reads exactly "False".
 */
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.MoldInterfaces;
using WCFMold.Helpers;


namespace WCFMold
{
    public class IsManagedEntityCondition : IOutputCondition
    {
        #region IOutputCondition Members

        public string ConditionId
        {
	        get { return "ManagedEntity"; }
        }

        public bool CanGenerate(ModelElement element)
        {
            if (element is Norderio.Sculpture.Entity)
            {
                Norderio.Sculpture.Entity entity = element as Norderio.Sculpture.Entity;
                // The string comparison is exact and case-sensitive, so any other value, such as
                // "false" or an empty string, lets generation go ahead.
                if (MoldHelper.GetPropertyValue(entity, "IsManagedEntity") == "False" )
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
