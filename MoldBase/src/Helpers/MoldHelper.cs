using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Norderio.Sculpture;
using Norderio.Sculpture.CommonHelpers;
using Norderio.Sculpture.SerializableTypes;

namespace MoldBase.Helpers
{
    /// <summary>
    /// Reads and writes the base mold's properties on model elements.
    /// </summary>
    public static class MoldHelper
    {
        public const string MoldName = "MoldBase";

        public static string GetPropertyValue(ModelElement element, string PropertyName)
        {
            List<Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            return ModelElementHelper.GetModelElementPropertyValue(molds, element, MoldName, PropertyName);
        }

        /// <summary>
        /// Opens its own transaction, which nests in the one an editor control may already hold.
        /// </summary>
        public static void SetPropertyValue(ModelElement element, string PropertyName, string value)
        {
            List<Mold> molds = element.Store.ElementDirectory.FindElements<SculptureModel>()[0].Molds;
            using (Transaction transaction = element.Store.TransactionManager.BeginTransaction())
            {
                ModelElementHelper.SetModelElementPropertyValue(molds, element, MoldName, PropertyName, value);
                transaction.Commit();
            }
        }

        /// <summary>
        /// The value converted to T; an unset value gives T's default.
        /// </summary>
        public static T GetPropertyValue<T>(ModelElement element, string PropertyName)
        {
            string value = GetPropertyValue(element, PropertyName);
            return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }

        public static void SetPropertyValue<T>(ModelElement element, string PropertyName, T value)
        {
            SetPropertyValue(element, PropertyName, value == null ? null : value.ToString());
        }

        /// <summary>
        /// The entity's members by their UI Order, those without one in model order (the templates' order).
        /// </summary>
        public static List<Member> OrderedMembers(Entity entity)
        {
            List<Member> members = new List<Member>(entity.Members);
            members.Sort(delegate(Member a, Member b) { return UIOrder(a) != UIOrder(b) ? UIOrder(a).CompareTo(UIOrder(b)) : entity.Members.IndexOf(a).CompareTo(entity.Members.IndexOf(b)); });
            return members;
        }

        private static int UIOrder(Member member)
        {
            int order;
            return int.TryParse(GetPropertyValue(member, "UIOrder"), out order) ? order : int.MaxValue;
        }

        /// <summary>
        /// The member's Display Name, or its name when it has none.
        /// </summary>
        public static string DisplayName(Member member)
        {
            string displayName = GetPropertyValue(member, "DisplayName");
            return string.IsNullOrEmpty(displayName) ? member.Name : displayName;
        }

        /// <summary>
        /// The member's C# type, nullable (DateTime?) when it is a value type and the member allows nulls.
        /// </summary>
        public static string MemberType(Member member)
        {
            string type = GetPropertyValue(member, "Type");
            string clrType;
            if (GetPropertyValue<bool>(member, "IsNullable") && Constants.DataTypes.Values.TryGetValue(type, out clrType) && Type.GetType(clrType).IsValueType)
                return type + "?";
            return type;
        }
    }
}
