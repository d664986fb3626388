/*
 * Holds a mold's name, optional base mold name, assembly path, dynamic properties and templates as
 * data. Path and the loaded Assembly carry XmlIgnore, so XmlSerializer neither writes nor reads
 * them. Code must set them after a mold is read.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Reflection;

namespace Norderio.Sculpture.SerializableTypes
{
    public class Mold
    {
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Defaults to an empty string, while Name, Path and AssemblyPath start null.
        /// </summary>
        private string _baseMold = string.Empty;
        public string BaseMold
        {
            get { return _baseMold; }
            set { _baseMold = value; }
        }
        
        private string _path;
        [XmlIgnore]
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        /// <summary>
        /// A loaded Assembly object is not XML-serializable. XmlIgnore keeps it out, and only
        /// AssemblyPath is persisted.
        /// </summary>
        private Assembly _assembly = null;

        [XmlIgnore]
        public Assembly Assembly
        {
            get { return _assembly; }
            set { _assembly = value; }
        }

        private string _assemblyPath;
        public string AssemblyPath
        {
            get { return _assemblyPath; }
            set { _assemblyPath = value; }
        }
        
        /// <summary>
        /// Both lists start empty, so a new mold never returns null from Properties or Templates
        /// unless a setter assigns null.
        /// </summary>
        private List<DynamicProperty> _properties = new List<DynamicProperty>();
        public List<DynamicProperty> Properties
        {
            get { return _properties; }
            set { _properties = value; }
        }

        private List<Template> _templates = new List<Template>();
        public List<Template> Templates
        {
            get { return _templates; }
            set { _templates = value; }
        }
    }
}
