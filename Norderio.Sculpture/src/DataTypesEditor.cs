/*
 * List editor whose choices are the key/value pairs of DataTypes.Values, passed on unchanged.
 */
using Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors;

namespace Norderio.Sculpture
{
    public class DataTypesEditor :ListEditor
    {
        protected override void FillValues()
        {
            AddKeyValueItems(DataTypes.Values);
        }
    }
}
