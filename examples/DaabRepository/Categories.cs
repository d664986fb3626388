namespace DaabRepository
{
    using System;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using Norderio.Sculpture.DAAB.Entities;

    /// <summary>
    /// A Northwind category in the form that Repository&lt;T&gt; reads and writes by reflection: the values,
    /// the values as last read (OriginalData), and the names of those that changed since.
    /// </summary>
    public class Categories : EntityBase
    {
        /// <summary>
        /// The values of a category.
        /// </summary>
        public class CategoriesData
        {
            public int CategoryID;
            public string CategoryName;
            public string Description;

            public CategoriesData Copy()
            {
                return (CategoriesData)MemberwiseClone();
            }
        }

        private CategoriesData _data = new CategoriesData();
        private CategoriesData _originalData = new CategoriesData();

        public int CategoryID
        {
            get { return _data.CategoryID; }
            set { SendPropertyChanging(); _data.CategoryID = value; OnChanged("CategoryID"); }
        }

        public string CategoryName
        {
            get { return _data.CategoryName; }
            set { SendPropertyChanging(); _data.CategoryName = value; OnChanged("CategoryName"); }
        }

        public string Description
        {
            get { return _data.Description; }
            set { SendPropertyChanging(); _data.Description = value; OnChanged("Description"); }
        }

        /// <summary>
        /// The values as last read or saved.
        /// </summary>
        public CategoriesData OriginalData
        {
            get { return _originalData; }
        }

        /// <summary>
        /// Takes the current values as the original ones; the category is then Unchanged.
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
            foreach (FieldInfo field in typeof(CategoriesData).GetFields())
            {
                if (!Equals(field.GetValue(_data), field.GetValue(_originalData)))
                    changed.Add(field.Name);
            }
            return changed;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} ({2})", CategoryID, CategoryName, Description);
        }

        private void OnChanged(string propertyName)
        {
            if (_entityState == EntityState.Unchanged)
                _entityState = EntityState.Changed;
            SendPropertyChanged(propertyName);
        }
    }
}
