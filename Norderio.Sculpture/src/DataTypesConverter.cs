/*
 * Supplies display text for property values, showing "None" when the value is null and otherwise
 * using the standard TypeConverter behaviour.
 */
using System;
using System.ComponentModel;

namespace Norderio.Sculpture {
    public class DataTypesConverter : TypeConverter {

        /// <summary>
        /// Accepts string as a target in every context, so ConvertTo below is the one asked for
        /// display text.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            if (destinationType == typeof(String))
                return true;
            return base.CanConvertTo(context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(String) && value == null)
                return "None";
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
