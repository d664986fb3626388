/*
 * Base data holder for serializable elements, made of a name and an external-property string. A
 * derived class such as the connector builds on these two values.
 */
namespace Norderio.Sculpture.SerializableElements
{
    public class SerializableElement
    {
        /// <summary>
        /// Both fields start as empty strings, so a parameterless instance returns "" rather than
        /// null until a setter assigns null.
        /// </summary>
        private string _name = string.Empty;
        private string _externalProperty = string.Empty;

        public SerializableElement()
        {
        }

        public SerializableElement(string name, string externalProperty)
        {
            // Stores the arguments as given. Passing null replaces the empty-string defaults.
            this._name = name;
            this._externalProperty = externalProperty;
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string ExternalProperty
        {
            get { return _externalProperty; }
            set { _externalProperty = value; }
        }
    }
}
