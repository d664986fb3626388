using System;
using System.Data;
using Norderio.Sculpture;
using Norderio.Sculpture.MoldInterfaces;
using Microsoft.VisualStudio.Modeling;
using Microsoft.Practices.RepositoryFactory.SchemaDiscovery.Translators.SqlServer.Data;
using Norderio.Sculpture.SerializableTypes;
using MoldBase.Helpers;

namespace MoldBase.PropertyMonitors
{
    /// <summary>
    /// Keeps a member's DBSize in step with its DBType, so the column size always starts at the
    /// default for the chosen SQL Server type.
    /// </summary>
    public class MemberDBTypeMonitor : IPropertyMonitor
    {
        #region Public properties (IPropertyMonitor implementation)

        /// <summary>
        /// When this property is Element.Self, the PropertyChanged method will be executed for the current
        /// element of the element type that the monitor advises
        /// If this property is Element.Parent, the PropertyChanged method will be executed for
        /// all Children of the current element in the tree
        /// If Element.Children, for all parent elements
        /// </summary>
        public ElementType NotifyOn
        {
            // Self means only the member whose DBType changed is updated; its parent and children
            // are left alone.
            get { return ElementType.Self; }
        }

        #endregion

        #region Public methods (IPropertyMonitor implementation)


        /// <summary>
        /// This method is executed whenever a property with a monitor attached has changed
        /// </summary>
        /// <param name="element">Element whose property changed</param>
        /// <param name="propertyName">Name of the changed property that activated the monitor</param>
        /// <param name="oldValue">Old value of the property</param>
        /// <param name="newValue">New value of the property</param>
        public void PropertyChanged(ModelElement element, string propertyName, string oldValue, string newValue)
        {
            Member member = element as Member;
            if (member != null && propertyName == "DBType")
            {
                // The new type is read back from the member rather than taken from newValue, so
                // the size matches what the member actually holds. Enum.Parse throws if that text
                // is not a SqlDbType name.
                int maxDBSize = SqlServerDataTypeConverter.GetSqlDbTypeDefaultSize((SqlDbType)Enum.Parse(
                    typeof(SqlDbType), MoldHelper.GetPropertyValue(member, "DBType")));
                // This overwrites any size the user entered earlier with the default for the new
                // type.
                MoldHelper.SetPropertyValue(member, "DBSize", maxDBSize.ToString());
            }
        }

        #endregion
    }
}
