using System.Collections.Generic;

namespace UIMold.CommandSet
{
    /// <summary>
    /// One item of the UI menu: it opens an entity's form, or a URL, and may hold sub-items.
    /// </summary>
    public class MenuItemInfo
    {
        private string _name = string.Empty;
        private string _entityName = string.Empty;
        private string _form = string.Empty;
        private string _url = string.Empty;
        private List<MenuItemInfo> _childs = new List<MenuItemInfo>();

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string EntityName
        {
            get { return _entityName; }
            set { _entityName = value; }
        }

        /// <summary>
        /// "List Form" or "Add Form".
        /// </summary>
        public string Form
        {
            get { return _form; }
            set { _form = value; }
        }

        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        public List<MenuItemInfo> Childs
        {
            get { return _childs; }
            set { _childs = value; }
        }
    }
}
