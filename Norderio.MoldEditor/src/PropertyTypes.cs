using System;
using System.Collections.Generic;

namespace Norderio.MoldEditor
{
    /// <summary>
    /// The CLR types a mold property may have, keyed by their C# names. The property panel lists
    /// the values and stores the chosen one in DynamicProperty.Type.
    /// </summary>
    public static class PropertyTypes
    {
        private static Dictionary<string, string> values = new Dictionary<string, string>();

        public static Dictionary<string, string> Values
        {
            get { return values; }
        }

        static PropertyTypes()
        {
            values.Add("string", typeof(string).FullName);
            values.Add("bool", typeof(bool).FullName);
            values.Add("int", typeof(int).FullName);
            values.Add("long", typeof(long).FullName);
            values.Add("decimal", typeof(decimal).FullName);
            values.Add("double", typeof(double).FullName);
            values.Add("DateTime", typeof(DateTime).FullName);
            values.Add("Guid", typeof(Guid).FullName);
        }
    }
}
