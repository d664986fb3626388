using System;

namespace Norderio.Sculpture.CommonHelpers
{
    public static class ObjectHelper
    {
        /// <summary>
        /// Creates an instance through the parameterless constructor; a null type gives null.
        /// </summary>
        public static object CreateInstance(Type type)
        {
            if (type == null)
                return null;
            return Activator.CreateInstance(type);
        }
    }
}
