/*
 * Looks up entity-to-table mappings in ORMMapper.xml, opened by a relative path with a
 * forward-only XmlTextReader that each method creates afresh, so every call reads the file again
 * from the start and nothing is cached. Most methods find the Table element whose first attribute
 * is EntityName with the requested value, then walk its Member elements' attributes until the next
 * Table tag, start or end. Several lookups depend on attribute order: the table name, a field name
 * and the key and identity flags are read from attributes that follow EntityName, PropertyName or
 * FieldName. A missing entity gives an empty string or an empty collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


using System.Xml;
using Debugging.Entities;

namespace Debugging.DataAccess
{
    /// <summary>
    /// Helper class for using the xml file.
    /// </summary>
    public static class XMLHelper
    {

        /// <summary>
        /// Get the field names of the table given the EntityName field.
        /// </summary>
        /// <param name="EntityName">Entity Name</param>
        /// <returns>A comma seperated list of columns names</returns>
        public static string GetTableColumns(string EntityName)
        {
            // Each FieldName is added with a trailing comma and the last comma is removed below,
            // e.g. members with fields CategoryID, CategoryName, Description and Picture give
            // "CategoryID,CategoryName,Description,Picture".
            string returnString = "";
            XmlTextReader reader = new XmlTextReader("ORMMapper.xml");
            // A null XmlResolver stops the reader from resolving external resources, such as a DTD
            // the file refers to.
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "Table")
                    {
                        // Only the first attribute of Table is checked, so EntityName must be the
                        // first attribute for the match to succeed.
                        reader.MoveToNextAttribute();
                        if (reader.Name == "EntityName" && reader.Value == EntityName)
                        {
                            while (reader.Read())
                            {
                                // Name is also "Member" on end tags, which have no attributes, so
                                // only start tags add fields.
                                if (reader.Name == "Member")
                                {
                                    while (reader.MoveToNextAttribute())
                                    {
                                        if (reader.Name == "FieldName")
                                        {
                                            // Members with an empty FieldName are skipped.
                                            if(!string.IsNullOrEmpty(reader.Value))
                                                returnString += reader.Value + ","; 
                                        }
                                    }
                                }
                                else if (reader.Name == "Table") break;
                            }
                                          
                            // The string ends in a comma only when at least one field was found,
                            // so the trailing comma is stripped only then.
                            if( !string.IsNullOrEmpty(returnString))
                                returnString = returnString.Remove(returnString.Length - 1);  
                            return returnString; 
                        }
                    }
                }
            }
            // Reached when no Table carries the entity name, giving an empty string.
            return returnString;
        }

        /// <summary>
        /// Get the table name given the EntityName field.
        /// </summary>
        /// <param name="EntityName">Entity Name</param>
        /// <returns>Table Name</returns>
        public static string GetTableName(string EntityName)
        {
            XmlTextReader reader = new XmlTextReader("ORMMapper.xml");
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "Table")
                    {

                        // Unlike the other lookups, every attribute of Table is tested, so
                        // EntityName may be in any position here.
                        while (reader.MoveToNextAttribute())
                        {

                            if (reader.Name == "EntityName" && reader.Value == EntityName)
                            {

                                // The table name is taken from whichever attribute follows
                                // EntityName, whatever its name; if none follows, the reader stays
                                // on EntityName and its own value is returned.
                                reader.MoveToNextAttribute();

                                return reader.Value;
                            }
                        }

                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the Field Name, given the entity name and property name
        /// </summary>
        /// <param name="EntityName">Entity Name</param>
        /// <param name="PropertyName">Property Name</param>
        /// <returns>Field Name</returns>
        public static string GetFieldName(string EntityName, string PropertyName)
        {
            XmlTextReader reader = new XmlTextReader("ORMMapper.xml");
            reader.XmlResolver = null;
           
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "Table")
                    {
                        reader.MoveToNextAttribute();

                        if (reader.Name == "EntityName" && reader.Value == EntityName)
                        {

                            // This inner loop has no stop at the next Table tag, so it keeps
                            // scanning later tables' members until a match or the end of the file.
                            while (reader.Read())
                            {
                                if (reader.Name == "Member")
                                {
                                    while (reader.MoveToNextAttribute())
                                    {
                                        if (reader.Name == "PropertyName" && reader.Value == PropertyName)
                                        {
                                            // The field name is read from the attribute right
                                            // after PropertyName, so Member elements must list
                                            // FieldName immediately after PropertyName.
                                            reader.MoveToNextAttribute();
                                            return reader.Value;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

            }
            // Empty when either the entity or the property is not found.
            return string.Empty;
        }

        /// <summary>
        /// Replaces the property names in the condition with their field names, given the entity name
        /// </summary>
        /// <param name="EntityName">Entity Name</param>
        /// <param name="ConditionString">Condition String</param>
        /// <returns>Where clause</returns>
        public static string GetWhereClause(string EntityName, string ConditionString)
        {
            XmlTextReader reader = new XmlTextReader("ORMMapper.xml");
            reader.XmlResolver = null;
            string whereString;
            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "Table")
                    {
                        reader.MoveToNextAttribute();

                        if (reader.Name == "EntityName" && reader.Value == EntityName)
                        {
                            while (reader.Read())
                            {
                                if (reader.Name == "Member")
                                {
                                    while (reader.MoveToNextAttribute())
                                    {
                                        if (reader.Name == "PropertyName")
                                        {
                                            // Each member's property name is replaced by the value
                                            // of the attribute after it, its field name;
                                            // String.Replace swaps every occurrence, including
                                            // ones inside longer words or quoted text, e.g. a
                                            // member mapping property X to field Y turns "X = 1"
                                            // into "Y = 1".
                                            whereString = reader.Value;
                                            reader.MoveToNextAttribute();                                         
                                            ConditionString = ConditionString.Replace(whereString, reader.Value);
                                        }
                                    }
                                }
                                else if (reader.Name == "Table") break;
                            }
                            // Returns the condition after every member of the entity has been
                            // applied; a condition naming no mapped property comes back unchanged.
                            return ConditionString;
                        }

                    }

                }

            }
            // An unknown entity discards the condition and returns an empty string.
            return string.Empty;
        }

        /// <summary>
        /// Gathers the properties of a table that are primary keys, given the Entity name.
        /// </summary>
        /// <param name="EntityName">Entity Name</param>
        /// <returns>A collection of properties from the entity</returns>
        public static Collection<string> GetPrimaryKeysProperties(string EntityName)
        {
            Collection<string> returnCollection = new Collection<string>();
            XmlTextReader reader = new XmlTextReader("ORMMapper.xml");
            reader.XmlResolver = null;

            while (reader.Read())
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    //Table element found
                    if (reader.Name == "Table")
                    {
                        //Table has attributes, more than likely
                        reader.MoveToNextAttribute();

                        //Check to see if this is the correct Table
                        if (reader.Name == "EntityName" && reader.Value == EntityName)
                        {
                            //Read into the Table element
                            while (reader.Read())
                            {
                                //found a member element
                                if (reader.Name == "Member")
                                {
                                    //Loop over attributes
                                    while (reader.MoveToNextAttribute())
                                    {
                                        // Collects the property name, not the field name, of each
                                        // member whose IsPrimaryKey attribute comes after
                                        // PropertyName and equals bool.TrueString, "True"; the
                                        // comparison is case-sensitive, so "true" does not count.
                                        if (reader.Name == "PropertyName")
                                        {
                                            string fieldName = reader.Value;
                                            // This loop consumes the rest of the member's
                                            // attributes, so the outer attribute loop ends right
                                            // after it.
                                            while (reader.MoveToNextAttribute())
                                            {
                                                if (reader.Name == "IsPrimaryKey" && reader.Value == bool.TrueString)
                                                {
                                                    returnCollection.Add(fieldName);
                                                }
                                            }
                                        }
                                    }
                                }

                                //end of the Table element, get out of this function
                                else if (reader.Name == "Table")
                                    break;
                            }
                            // Returns as soon as the matching table's members are read; later
                            // tables are not examined.
                            return returnCollection;
                        }
                    }
                }
            }
            return returnCollection;
        }

        /// <summary>
        /// Get the field names of the table given the EntityName field,
        /// except the identity field
        /// </summary>
        /// <param name="EntityName">Entity Name</param>
        /// <returns>A comma seperated list of columns names</returns>
        public static string GetNonIdentityColumns(string EntityName)
        {
            string returnString = "";
            XmlTextReader reader = new XmlTextReader("ORMMapper.xml");
            reader.XmlResolver = null;

            while (reader.Read())
            {

                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "Table")
                    {
                        reader.MoveToNextAttribute();
                        // Same first-attribute rule for EntityName as the other lookups.
                        if (reader.Name == "EntityName" && reader.Value == EntityName)
                        {
                            while (reader.Read())
                            {
                                if (reader.Name == "Member")
                                {
                                    while (reader.MoveToNextAttribute())
                                    {
                                        if (reader.Name == "FieldName")
                                        {
                                            string fieldName = reader.Value;

                                            while (reader.MoveToNextAttribute())
                                            {
                                                // A field is kept only when its IsIdentity attribute
                                                // comes after FieldName and equals bool.FalseString,
                                                // "False", exactly; a member with no IsIdentity, or
                                                // with it before FieldName, is left out, and kept
                                                // fields follow Member order, which the Categories
                                                // INSERT relies on.
                                                if (reader.Name == "IsIdentity" && reader.Value == bool.FalseString)
                                                {
                                                    returnString += fieldName + ",";
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (reader.Name == "Table") break;
                            }

                            // The trailing comma is stripped only when at least one column was
                            // kept; an entity whose columns are all identity columns gives an
                            // empty string.
                            if (!string.IsNullOrEmpty(returnString))
                                returnString = returnString.Remove(returnString.Length - 1);
                            return returnString;
                        }

                    }
                }
            }
            return returnString;
        }
    }
}
