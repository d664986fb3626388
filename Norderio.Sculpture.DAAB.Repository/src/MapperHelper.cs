namespace Norderio.Sculpture.DAAB.Repository
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    #endregion

    /// <summary>
    /// Looks up tables and columns in the mappings that a repository set last.
    /// </summary>
    public static class MapperHelper
    {
        private static List<Entity> _entities = new List<Entity>();

        /// <summary>
        /// The mappings to look in.
        /// </summary>
        public static List<Entity> Entities
        {
            set { _entities = value; }
        }

        /// <summary>
        /// Gets the mapping of the named entity.
        /// </summary>
        public static Entity GetEntity(string entityName)
        {
            foreach (Entity entity in _entities)
            {
                if (entity.Name == entityName)
                    return entity;
            }

            throw new ArgumentException(string.Format("The entity '{0}' is not mapped.", entityName));
        }

        /// <summary>
        /// Gets the column of the named property.
        /// </summary>
        public static string GetColumnName(string entityName, string memberName)
        {
            foreach (Member member in GetEntity(entityName).Members)
            {
                if (member.Name == memberName)
                    return member.ColumnName;
            }

            throw new ArgumentException(string.Format("The member '{0}.{1}' is not mapped.", entityName, memberName));
        }

        /// <summary>
        /// Gets the comma separated columns of the entity.
        /// </summary>
        public static string GetTableColumns(string entityName)
        {
            return GetColumns(entityName, true);
        }

        /// <summary>
        /// Gets the comma separated columns of the entity, less the identity column.
        /// </summary>
        public static string GetNonIdentityColumns(string entityName)
        {
            return GetColumns(entityName, false);
        }

        private static string GetColumns(string entityName, bool withIdentity)
        {
            List<string> columns = new List<string>();

            foreach (Member member in GetEntity(entityName).Members)
            {
                if (withIdentity || !member.IsIdentity)
                    columns.Add(member.ColumnName);
            }

            return string.Join(", ", columns.ToArray());
        }

        /// <summary>
        /// Replaces the property names in the condition with their column names.
        /// </summary>
        public static string GetWhereClause(string entityName, string conditionString)
        {
            foreach (Member member in GetEntity(entityName).Members)
                conditionString = conditionString.Replace(member.Name, member.ColumnName);

            return conditionString;
        }
    }
}
