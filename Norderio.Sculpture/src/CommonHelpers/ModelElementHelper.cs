using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture.SerializableTypes;

namespace Norderio.Sculpture.CommonHelpers
{
    /// <summary>
    /// Reads and writes the mold properties of model elements. The values live in the element's
    /// ExternProps (the XML of ExternalProperties), each under the name of the mold that declares it,
    /// so a property of a base mold is shared by every mold built on it.
    /// </summary>
    public static class ModelElementHelper
    {
        #region Mold properties

        /// <summary>
        /// Gets the value set on the element, else the property's DefaultValue. "Name" is the element's own name.
        /// </summary>
        public static string GetModelElementPropertyValue(List<Mold> molds, ModelElement element, string moldName, string propertyName)
        {
            if (propertyName == "Name")
                return (string)GetDomainPropertyValue(element, "Name");

            string owner;
            DynamicProperty property = FindProperty(molds, element, moldName, propertyName, out owner);
            foreach (ExternalProperty externalProperty in GetExternalProperties(element).Properties)
            {
                if (externalProperty.Name == propertyName && externalProperty.MoldName == owner && externalProperty.Value != null)
                    return externalProperty.Value;
            }
            return property == null ? null : property.DefaultValue;
        }

        /// <summary>
        /// Writes the value into the element's ExternProps, which notifies the model's property monitors.
        /// </summary>
        public static void SetModelElementPropertyValue(List<Mold> molds, ModelElement element, string moldName, string propertyName, string value)
        {
            string owner;
            FindProperty(molds, element, moldName, propertyName, out owner);
            ExternalProperties externalProperties = GetExternalProperties(element);
            ExternalProperty externalProperty = externalProperties.Properties.Find(delegate(ExternalProperty p) { return p.Name == propertyName && p.MoldName == owner; });
            if (externalProperty == null)
                externalProperties.Properties.Add(new ExternalProperty(propertyName, owner, value));
            else
                externalProperty.Value = value;
            element.GetType().GetProperty("ExternProps").SetValue(element, SerializationHelper.Serialize(externalProperties), null);
        }

        /// <summary>
        /// The ElementType named like the element's class, or null when there is none.
        /// </summary>
        public static ElementType? GetElementType(ModelElement element)
        {
            string name = element.GetType().Name;
            if (!Enum.IsDefined(typeof(ElementType), name))
                return null;
            return (ElementType)Enum.Parse(typeof(ElementType), name);
        }

        /// <summary>
        /// Looks for the property applied to the element's type in the named mold, then in its base
        /// molds, then in the other molds. An undeclared property is kept under the named mold.
        /// </summary>
        private static DynamicProperty FindProperty(List<Mold> molds, ModelElement element, string moldName, string propertyName, out string owner)
        {
            List<Mold> searchOrder = new List<Mold>();
            for (Mold mold = FindMold(molds, moldName); mold != null && !searchOrder.Contains(mold); mold = FindMold(molds, mold.BaseMold))
                searchOrder.Add(mold);
            foreach (Mold mold in molds)
            {
                if (!searchOrder.Contains(mold))
                    searchOrder.Add(mold);
            }

            ElementType? elementType = GetElementType(element);
            foreach (Mold mold in searchOrder)
            {
                foreach (DynamicProperty property in mold.Properties)
                {
                    if (property.Name == propertyName && property.AppliedTo == elementType)
                    {
                        owner = mold.Name;
                        return property;
                    }
                }
            }
            owner = moldName;
            return null;
        }

        private static Mold FindMold(List<Mold> molds, string moldName)
        {
            return molds.Find(delegate(Mold mold) { return mold.Name == moldName; });
        }

        private static ExternalProperties GetExternalProperties(ModelElement element)
        {
            ExternalProperties externalProperties = SerializationHelper.Deserialize((string)GetDomainPropertyValue(element, "ExternProps"), typeof(ExternalProperties)) as ExternalProperties;
            return externalProperties != null ? externalProperties : new ExternalProperties();
        }

        private static object GetDomainPropertyValue(ModelElement element, string propertyName)
        {
            return element.GetType().GetProperty(propertyName).GetValue(element, null);
        }

        #endregion

        #region Association strings

        /// <summary>
        /// Reads "ParentEntity.ParentMember=ChildEntity.ChildMember" pairs separated by ';'.
        /// </summary>
        public static List<Relation> GetRelationsByAssociationString(string association)
        {
            List<Relation> relations = new List<Relation>();
            if (string.IsNullOrEmpty(association))
                return relations;
            foreach (string pair in association.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] ends = pair.Split('=');
                string[] parent = ends[0].Split('.');
                string[] child = ends[1].Split('.');
                relations.Add(new Relation(parent[0], parent[1], child[0], child[1]));
            }
            return relations;
        }

        public static string GetAssociationStringByRelations(List<Relation> relations)
        {
            StringBuilder association = new StringBuilder();
            foreach (Relation relation in relations)
            {
                if (association.Length > 0)
                    association.Append(';');
                association.AppendFormat("{0}.{1}={2}.{3}", relation.ParentEntityName, relation.ParentMemberName, relation.ChildEntityName, relation.ChildMemberName);
            }
            return association.ToString();
        }

        #endregion
    }
}
