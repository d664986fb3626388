/*
 * Formats values as quoted literal text: GetPropertyValue reads a named public property by
 * reflection and passes its value to GetWhereValue, which handles null, DateTime, bool and all
 * other values.
 */
using System;
using System.Globalization;


namespace Debugging.DataAccess
{  
	public static class Helpers
	{	/// <summary>
		///Gets the Property Value from the object
		/// </summary>
		public static string GetPropertyValue(object ClassName, string PropertyName) 
		{
			System.Type t = ClassName.GetType();
			System.Reflection.PropertyInfo PropInfo = t.GetProperty(PropertyName);
			object data = PropInfo.GetValue(ClassName, null);
			return GetWhereValue(data);
		}
		
        
		public static string GetWhereValue(object data) 
		{
			if (data == null) 
			{
				return "null";
			}

			if (data is System.DateTime) 
			{
				return "'" + ((System.DateTime)data).ToString("G", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "'";
			}
			
			if (data is bool) 
			{
				return ( (bool)data ? "'1'" : "'0'");
			}

			// Single quotes are doubled, so it's becomes 'it''s'.
			return "'" + data.ToString().Replace("'", "''") + "'";
		}
	}
}
