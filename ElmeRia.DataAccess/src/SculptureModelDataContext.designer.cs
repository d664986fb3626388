#pragma warning disable 1591

namespace ElmeRia.DataAccess
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="SculptureModel")]
	public class SculptureModelDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    public SculptureModelDataContext() : 
        base(global::ElmeRia.DataAccess.Properties.Settings.Default.SculptureModelConnectionString, mappingSource)
    {
    }

		
		public System.Data.Linq.Table<ElmeRia.Entities.PassengerLog> PassengerLog
		{
			get
			{
				return this.GetTable<ElmeRia.Entities.PassengerLog>();
			}
		}
		
		public System.Data.Linq.Table<ElmeRia.Entities.Pilot> Pilot
		{
			get
			{
				return this.GetTable<ElmeRia.Entities.Pilot>();
			}
		}
	}
}
#pragma warning restore 1591
