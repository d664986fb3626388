namespace DaabRepository
{
    using System;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using Norderio.Sculpture.DAAB.Entities;

    /// <summary>
    /// A Northwind territory with its region, in the form that Repository&lt;T&gt; reads and writes by reflection:
    /// the values, the values as last read (OriginalData), and the names of those that changed since.
    /// </summary>
    public class Territories : EntityBase
    {
        /// <summary>
        /// The values of a territory.
        /// </summary>
        public class TerritoriesData
        {
            public string TerritoryID;
            public string TerritoryDescription;
            public int RegionID;

            public TerritoriesData Copy()
            {
                return (TerritoriesData)MemberwiseClone();
            }
        }

        private TerritoriesData _data = new TerritoriesData();
        private TerritoriesData _originalData = new TerritoriesData();
        private Region _region;

        public string TerritoryID
        {
            get { return _data.TerritoryID; }
            set { SendPropertyChanging(); _data.TerritoryID = value; OnChanged("TerritoryID"); }
        }

        public string TerritoryDescription
        {
            get { return _data.TerritoryDescription; }
            set { SendPropertyChanging(); _data.TerritoryDescription = value; OnChanged("TerritoryDescription"); }
        }

        public int RegionID
        {
            get { return _data.RegionID; }
            set { SendPropertyChanging(); _data.RegionID = value; OnChanged("RegionID"); }
        }

        /// <summary>
        /// The region of the territory (the parent entity that Repository&lt;T&gt; saves first when named).
        /// </summary>
        public Region Region
        {
            get { return _region; }
            set { _region = value; }
        }

        /// <summary>
        /// The values as last read or saved.
        /// </summary>
        public TerritoriesData OriginalData
        {
            get { return _originalData; }
        }

        /// <summary>
        /// Returns a copy of this territory, with its state and original values.
        /// </summary>
        public Territories Copy()
        {
            Territories territory = (Territories)MemberwiseClone();
            territory._data = _data.Copy();
            territory._originalData = _originalData.Copy();
            return territory;
        }

        /// <summary>
        /// Tells whether the other territory's values are this one's original values.
        /// </summary>
        public bool EqualOriginal(Territories other)
        {
            return other.TerritoryID == _originalData.TerritoryID && other.TerritoryDescription == _originalData.TerritoryDescription
                && other.RegionID == _originalData.RegionID;
        }

        /// <summary>
        /// Takes the current values as the original ones; the territory is then Unchanged.
        /// </summary>
        public override void AcceptChanges()
        {
            _originalData = _data.Copy();
            _entityState = EntityState.Unchanged;
        }

        /// <summary>
        /// Names the values that differ from the original ones.
        /// </summary>
        public override Collection<string> ChangedProperties()
        {
            Collection<string> changed = new Collection<string>();
            foreach (FieldInfo field in typeof(TerritoriesData).GetFields())
            {
                if (!Equals(field.GetValue(_data), field.GetValue(_originalData)))
                    changed.Add(field.Name);
            }
            return changed;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} (region {2})", TerritoryID, TerritoryDescription, RegionID);
        }

        private void OnChanged(string propertyName)
        {
            if (_entityState == EntityState.Unchanged)
                _entityState = EntityState.Changed;
            SendPropertyChanged(propertyName);
        }
    }
}
