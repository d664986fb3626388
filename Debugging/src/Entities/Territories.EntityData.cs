/*
 * Holds a territory's raw values plus an optional region link and a lazily created collection of
 * employee-territory records, and produces copies and an XML-like dump. Copy duplicates the three
 * fields, copies the region only when present, and fills a new collection with each record's own
 * Copy.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;

namespace Debugging.Entities
{
	public partial class Territories
	{
		public class TerritoriesEntityData : ICloneable
		{
			public int RegionID;
			public string TerritoryDescription;
			public string TerritoryID;

	
			#region Instance Fields
			private Region _RegionSource = null;
			public Region RegionSource
			{
				get
				{
					return _RegionSource;
				}
				set
				{
					_RegionSource = value;
				}
			}

			private Collection<EmployeeTerritories> _MyEmployeeTerritoriesCollection;
			public Collection<EmployeeTerritories> MyEmployeeTerritoriesCollection
			{
				// The getter creates an empty collection on first read, so Copy's loop never meets
				// null; assigning null makes the next read start a fresh empty one.
				get
				{
					if (_MyEmployeeTerritoriesCollection == null) _MyEmployeeTerritoriesCollection = new Collection<EmployeeTerritories>();
					return _MyEmployeeTerritoriesCollection;
				}
				set
				{
					_MyEmployeeTerritoriesCollection = value;
				}

			}

			#endregion
			
			public TerritoriesEntityData Copy()
			{
				TerritoriesEntityData copy = new TerritoriesEntityData();
			
				copy.RegionID = this.RegionID;
				copy.TerritoryDescription = this.TerritoryDescription;
				copy.TerritoryID = this.TerritoryID;
				if (this.RegionSource != null) copy.RegionSource = this.RegionSource.Copy();
				foreach (EmployeeTerritories MyEmployeeTerritoriesCollectionItem in this.MyEmployeeTerritoriesCollection)
				{
					copy.MyEmployeeTerritoriesCollection.Add(MyEmployeeTerritoriesCollectionItem.Copy());
				}
				return copy;
			}

			public object Clone()
			{
				return this.Copy();
			}

			public override string ToString()
			{
				// RegionID is always written while null strings are left out, so a territory with
				// only RegionID 2 set produces just "<RegionID>2</RegionID>" and a newline.
				StringBuilder newXML = new StringBuilder();
			
				newXML.AppendFormat("<RegionID>{0}</RegionID>{1}",this.RegionID.ToString(), Environment.NewLine);
				if (this.TerritoryDescription != null) newXML.AppendFormat("<TerritoryDescription>{0}</TerritoryDescription>{1}",this.TerritoryDescription.ToString(), Environment.NewLine);
				if (this.TerritoryID != null) newXML.AppendFormat("<TerritoryID>{0}</TerritoryID>{1}",this.TerritoryID.ToString(), Environment.NewLine);
				return newXML.ToString();
			}

		}
	}
}
