using System.Collections.Generic;
using Microsoft.Practices.ServiceFactory.RecipeFramework.Extensions.Editors;

namespace Norderio.Sculpture.Editors
{
    /// <summary>
    /// Drop-down editor of a mold property whose values are the fixed list of its PropertyEditor.
    /// </summary>
    public class StaticListEditor : ListEditor
    {
        private Dictionary<string, string> _values;

        public StaticListEditor(Dictionary<string, string> values)
        {
            _values = values;
        }

        protected override void FillValues()
        {
            AddKeyValueItems(_values);
        }
    }
}
