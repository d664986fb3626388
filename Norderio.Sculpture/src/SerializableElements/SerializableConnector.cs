/*
 * Plain data element that adds a source string and a target string to the name and external
 * property it inherits. Nothing here checks or links either string to another element.
 */
namespace Norderio.Sculpture.SerializableElements
{
    public class SerializableConnector : SerializableElement
    {
        private string _source;
        private string _target;

        /// <summary>
        /// Leaves Source and Target null, while the inherited Name and ExternalProperty start as
        /// empty strings.
        /// </summary>
        public SerializableConnector()
        {
        }

        /// <summary>
        /// Source and Target stay null here as well. Only the four-argument overload sets them.
        /// </summary>
        public SerializableConnector(string name, string externalProperty)
            : base(name, externalProperty)
        {
        }

        public SerializableConnector(string name, string externalProperty, string source, string target)
            : base(name, externalProperty)
        {
            _source = source;
            _target = target;
        }

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string Target
        {
            get { return _target; }
            set { _target = value; }
        }
    }

}
