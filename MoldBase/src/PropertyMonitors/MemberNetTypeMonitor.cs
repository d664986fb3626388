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
    /// Derives a member's SQL Server column type and default size from its programming-language
    /// type, so all three stay consistent.
    /// </summary>
    public class MemberNetTypeMonitor : IPropertyMonitor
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
            // Only the member whose Type changed is updated; related elements are left alone.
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
            if (member != null && propertyName == "Type")
            {
                // The type is read back from the member rather than taken from newValue. ToString
                // turns the SqlDbType into the enum name that DBType stores.
                string dbtype = SqlServerDataTypeConverter.NetType2SqlDbType(
                    MoldHelper.GetPropertyValue(member, "Type")).ToString();
                // DBType must be set before DBSize. If the store raises the DBType monitor, it
                // sets the same default size, so the result is the same either way.
                MoldHelper.SetPropertyValue(member, "DBType", dbtype);
                // The size is computed from the local dbtype string instead of reading DBType back
                // from the member.
                int maxDBSize = SqlServerDataTypeConverter.GetSqlDbTypeDefaultSize(
                    (SqlDbType)Enum.Parse(typeof(SqlDbType), dbtype));
                MoldHelper.SetPropertyValue(member, "DBSize", maxDBSize.ToString());
            }
        }

        #endregion
    }
}
