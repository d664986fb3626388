using System.Collections.Generic;

namespace Norderio.Sculpture.SerializableTypes
{
    /// <summary>
    /// The mold property values of one model element, kept as XML in its ExternProps.
    /// </summary>
    public class ExternalProperties
    {
        private List<ExternalProperty> _properties = new List<ExternalProperty>();

        public List<ExternalProperty> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }
    }
}
