/*
 * Maps the C# type names a model may use to CLR full names, e.g. "int" to "System.Int32" and
 * "byte[]" to "System.Byte[]". The static constructor fills the table once, before DataTypes is
 * first used, and Values hands out that one dictionary to every caller, so a change made through
 * it is seen by all.
 */
using System;
using System.Collections.Generic;

namespace MoldBase
{
    public static class Constants
    {
        /// <summary>
        /// The data types of entity members and parameters, keyed by their C# names.
        /// </summary>
        public static class DataTypes
        {
            private static Dictionary<string, string> values = new Dictionary<string, string>();

            public static Dictionary<string, string> Values
            {
                get { return values; }
            }

            static DataTypes()
            {
                // Keys are the names stored in a member's Type; MoldHelper.MemberType looks one up
                // with TryGetValue and passes the full name to Type.GetType to test for a value
                // type.
                values.Add("string", typeof(string).FullName);
                values.Add("char", typeof(char).FullName);
                values.Add("bool", typeof(bool).FullName);
                values.Add("byte", typeof(byte).FullName);
                values.Add("short", typeof(short).FullName);
                values.Add("int", typeof(int).FullName);
                values.Add("long", typeof(long).FullName);
                values.Add("float", typeof(float).FullName);
                values.Add("double", typeof(double).FullName);
                values.Add("decimal", typeof(decimal).FullName);
                values.Add("DateTime", typeof(DateTime).FullName);
                values.Add("Guid", typeof(Guid).FullName);
                values.Add("byte[]", typeof(byte[]).FullName);
            }
        }
    }
}
