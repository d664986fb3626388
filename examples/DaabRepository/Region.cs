namespace DaabRepository
{
    using System;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using Norderio.Sculpture.DAAB.Entities;

    /// <summary>
    /// A Northwind region with its territories, in the form that Repository&lt;T&gt; reads and writes by reflection:
    /// the values, the values as last read (OriginalData, territories included), and the names of those that changed.
    /// </summary>
    public class Region : EntityBase
    {
        /// <summary>
        /// The values of a region and its territories.
        /// </summary>
        public class RegionData
        {
            public int RegionID;
            public string RegionDescription;
            private Collection<Territories> _territories = new Collection<Territories>();

            public Collection<Territories> Territories
            {
                get { return _territories; }
                set { _territories = value; }
            }

            public RegionData Copy()
            {
                RegionData data = (RegionData)MemberwiseClone();
                data._territories = new Collection<Territories>();
                foreach (Territories territory in _territories)
                    data._territories.Add(territory.Copy());
                return data;
            }
        }

        private RegionData _data = new RegionData();
        private RegionData _originalData = new RegionData();

        public int RegionID
        {
            get { return _data.RegionID; }
            set { SendPropertyChanging(); _data.RegionID = value; OnChanged("RegionID"); }
        }

        public string RegionDescription
        {
            get { return _data.RegionDescription; }
            set { SendPropertyChanging(); _data.RegionDescription = value; OnChanged("RegionDescription"); }
        }

        /// <summary>
        /// The territories of the region (the child entities that Repository&lt;T&gt; saves with it when named).
        /// </summary>
        public Collection<Territories> Territories
        {
            get { return _data.Territories; }
            set { _data.Territories = value; }
        }

        /// <summary>
        /// The values as last read or saved.
        /// </summary>
        public RegionData OriginalData
        {
            get { return _originalData; }
        }

        /// <summary>
        /// Takes the current values as the original ones; the region is then Unchanged.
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
            foreach (FieldInfo field in typeof(RegionData).GetFields())
            {
                if (!Equals(field.GetValue(_data), field.GetValue(_originalData)))
                    changed.Add(field.Name);
            }
            return changed;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} ({2} territories)", RegionID, RegionDescription, Territories.Count);
        }

        private void OnChanged(string propertyName)
        {
            if (_entityState == EntityState.Unchanged)
                _entityState = EntityState.Changed;
            SendPropertyChanged(propertyName);
        }
    }
}
