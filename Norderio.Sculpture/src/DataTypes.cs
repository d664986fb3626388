/*
 * Maps type-name strings to the CLR types they denote, in one shared lookup built the first time
 * the class is used. The constants serve as the keys, and the static constructor adds one entry
 * per constant to Values, so a caller can turn a stored name such as "System.Int32" into
 * typeof(int).
 */
using System;
using System.Collections.Generic;

namespace Norderio.Sculpture {
    public static class DataTypes {
        /// <summary>
        /// The field initializer runs before the static constructor body, so the dictionary already
        /// exists when the entries are added.
        /// </summary>
        private static Dictionary<string, Type> values = new Dictionary<string, Type>();

        public static Dictionary<string, Type> Values {
            get { return values; }
        }

        #region Data Type Constants
        public const string StringType = "System.String";
        public const string IntType = "System.Int32";
        public const string DecimalType = "System.Decimal";
        public const string BoolType = "System.Boolean";
        public const string DateTimeType = "System.DateTime";
        public const string ByteArrayType = "System.Byte[]";
        public const string ByteType = "System.Byte";
        /// <summary>
        /// Both "float" and "System.Single" map to typeof(float), so Values has 13 keys but only 12
        /// distinct types, and a lookup by type can find either name.
        /// </summary>
        public const string floatType = "float";
        public const string Int64Type = "System.Int64";
        public const string Int16Type = "System.Int16";
        public const string objectType = "object";
        public const string GuidType = "System.Guid";
        public const string SingleType = "System.Single";
        #endregion

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so every constant must be unique or the type
        /// initializer fails.
        /// </summary>
        static DataTypes() {
            DataTypes.Values.Add(DataTypes.StringType, typeof(string));
            DataTypes.Values.Add(DataTypes.IntType, typeof(int));
            DataTypes.Values.Add(DataTypes.DecimalType, typeof(decimal));
            DataTypes.Values.Add(DataTypes.BoolType, typeof(bool));
            DataTypes.Values.Add(DataTypes.DateTimeType, typeof(DateTime));
            DataTypes.Values.Add(DataTypes.ByteArrayType, typeof(byte[]));
            DataTypes.Values.Add(DataTypes.ByteType, typeof(byte));
            DataTypes.Values.Add(DataTypes.floatType, typeof(float));
            DataTypes.Values.Add(DataTypes.Int64Type, typeof(long));
            DataTypes.Values.Add(DataTypes.Int16Type, typeof(short));
            DataTypes.Values.Add(DataTypes.objectType, typeof(object));
            DataTypes.Values.Add(DataTypes.GuidType, typeof(Guid));
            DataTypes.Values.Add(DataTypes.SingleType, typeof(float));
        }

    }
}
