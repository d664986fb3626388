/*
 * Maps two fixed string keys to open generic collection types, filled once by the static
 * constructor and read back through the Values property.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;



namespace Norderio.Sculpture
{
    public static class CollectionTypes
    {
        public const string CollectionKey = "Collection<T>";
        public const string ListKey = "List<T>";
        
        private static Dictionary<string, Type> values;

        static CollectionTypes()
        {
            values = new Dictionary<string, Type>();
            // Both stored types are open generics, so an element type must be supplied before
            // either can be instantiated.
            values.Add(CollectionKey, typeof(System.Collections.ObjectModel.Collection<>));
            values.Add(ListKey, typeof(System.Collections.Generic.List<>));
        }

        public static Dictionary<string, Type> Values
        {
            get { return values; }
        }

    }
}
