/*
 * Defines a LINQ to SQL DataContext for the SculptureModel database. It opens with the connection
 * string from Settings and exposes one Table property for each of the six entity types, three of
 * them the Bez types.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using Entities;

namespace DataAccess
{
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="SculptureModel")]
	public class SculptureModelDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static, so every context instance shares one mapping, built from the mapping attributes
		/// on the entity classes.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
		public SculptureModelDataContext() : 
				base(global::DataAccess.Properties.Settings.Default.SculptureModelConnectionString, mappingSource)
		{
		}
		
		public System.Data.Linq.Table<Benutzer> Benutzer
		{
			get
			{
				// GetTable hands back this context's table for the type, so queries and pending
				// changes through it belong to this context.
				return this.GetTable<Benutzer>();
			}
		}
		
		public System.Data.Linq.Table<Benutzergruppe> Benutzergruppe
		{
			get
			{
				return this.GetTable<Benutzergruppe>();
			}
		}
		
		public System.Data.Linq.Table<Recht> Recht
		{
			get
			{
				return this.GetTable<Recht>();
			}
		}
		
		public System.Data.Linq.Table<BezBenutzerRecht> BezBenutzerRecht
		{
			get
			{
				return this.GetTable<BezBenutzerRecht>();
			}
		}
		
		public System.Data.Linq.Table<BezBenutzerGruppe> BezBenutzerGruppe
		{
			get
			{
				return this.GetTable<BezBenutzerGruppe>();
			}
		}
		
		public System.Data.Linq.Table<BezGruppeRecht> BezGruppeRecht
		{
			get
			{
				return this.GetTable<BezGruppeRecht>();
			}
		}
	}
}
