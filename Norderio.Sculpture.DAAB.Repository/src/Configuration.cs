namespace Norderio.Sculpture.DAAB.Repository
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Xml.Serialization;

    #endregion

    /// <summary>
    /// Reads the entity mappings from the Mapping.Sculpture.xml resource embedded in the entities' assembly.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Name of the mapping resource, as the DAAB mold embeds it.
        /// </summary>
        public const string MappingResource = "Mapping.Sculpture.xml";

        private static XmlSerializer _serializer = new XmlSerializer(typeof(List<Entity>), new XmlRootAttribute("Mapping"));

        private Assembly _assembly;

        /// <summary>
        /// The assembly holding the entity classes and their mapping.
        /// </summary>
        public Assembly Assembly
        {
            get { return _assembly; }
        }

        /// <summary>
        /// Reads the mapping resource of the named assembly.
        /// </summary>
        public List<Entity> AddAssembly(string assemblyName)
        {
            return AddAssembly(Assembly.Load(assemblyName));
        }

        /// <summary>
        /// Reads the mapping resource of the assembly.
        /// </summary>
        public List<Entity> AddAssembly(Assembly assembly)
        {
            foreach (string resource in assembly.GetManifestResourceNames())
            {
                if (resource.EndsWith(MappingResource, StringComparison.OrdinalIgnoreCase))
                    return AddResource(resource, assembly);
            }

            throw new ArgumentException(string.Format("The assembly '{0}' has no {1} resource.", assembly.FullName, MappingResource));
        }

        /// <summary>
        /// Reads the mapping from the named resource of the named assembly.
        /// </summary>
        public List<Entity> AddResource(string path, string assemblyName)
        {
            return AddResource(path, Assembly.Load(assemblyName));
        }

        /// <summary>
        /// Reads the mapping from the named resource of the assembly.
        /// </summary>
        public List<Entity> AddResource(string path, Assembly assembly)
        {
            _assembly = assembly;

            using (Stream stream = assembly.GetManifestResourceStream(path))
            {
                if (stream == null)
                    throw new ArgumentException(string.Format("The assembly '{0}' has no resource '{1}'.", assembly.FullName, path));

                return (List<Entity>)_serializer.Deserialize(stream);
            }
        }
    }
}
