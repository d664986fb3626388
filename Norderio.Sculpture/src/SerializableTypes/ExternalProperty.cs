/*
 * Describes an external property as three strings: its name, the name of a mold and a value. Each
 * is a plain get/set pair with no validation.
 */
namespace Norderio.Sculpture.SerializableTypes
{
    public class ExternalProperty
    {
        private string _name = string.Empty;
        /// <summary>
        /// Unlike the two neighbouring fields, Value starts null rather than empty. This lets an
        /// unset value be told apart from one set to "".
        /// </summary>
        private string _value = null;
        private string _moldName = string.Empty;

        public ExternalProperty()
        {
        }

        /// <summary>
        /// The parameter order is name, moldName, value. It differs from the field order, so
        /// callers must match it.
        /// </summary>
        public ExternalProperty(string name, string moldName, string value)
        {
            _name = name;
            _moldName = moldName;
            _value = value;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string MoldName
        {
            get { return _moldName; }
            set { _moldName = value; }        
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
