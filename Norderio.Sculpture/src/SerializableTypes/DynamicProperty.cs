using System;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

using Norderio.Sculpture.Editors;
using Norderio.Sculpture.CommonHelpers;

namespace Norderio.Sculpture.SerializableTypes
{
    /// <summary>
    /// Represents a property, which is attached to a Domain Class, Domain Method, Domain Property, etc.
    /// </summary>
    public class DynamicProperty
    {
        #region Fields (13) 

        private ElementType _appliedTo;
        private string _category = string.Empty;
        private string _defaultValue = null;
        private string _description = string.Empty;
        private string _displayName = string.Empty;
        private bool _isBrowsable = true;
        private bool _isReadOnly = false;
        private Mold _mold = null;
        private string _name = string.Empty;
        private PropertyEditor _propertyEditor = new PropertyEditor();
        private string _type = string.Empty;
        /// <summary>
        /// Caches the editor built by UITypeEditor; it is not serialized, and changing
        /// PropertyEditor after the first successful build does not reset it.
        /// </summary>
        private UITypeEditor _uITypeEditor = null;
        private string _value = null;

        #endregion Fields 

        #region Properties (13) 

        /// <summary>
        /// Gets or sets ElementType, which defines that this property is applied to.
        /// </summary>
        public ElementType AppliedTo
        {
            get { return _appliedTo; }
            set { _appliedTo = value; }
        }

        /// <summary>
        /// Gets or sets Category, which is shown under Category Tab.
        /// </summary>
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }

        /// <summary>
        /// Gets or sets DefaultValue, which is set by default when a new element is added.
        /// </summary>
        public string DefaultValue
        {
            get { return _defaultValue; }
            set { _defaultValue = value; }
        }

        /// <summary>
        /// Gets or sets Description, which is shown under Properties pane in Visual Studio.
        /// </summary>
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Gets or sets DisplayName, which is used to be shown as a friendly name in Visual Studio.
        /// </summary>
        public string DisplayName
        {
            get { return _displayName; }
            set { _displayName = value; }
        }

        /// <summary>
        /// Gets or sets IsBrowsable, which makes this property shown in Visual Studio.
        /// </summary>
        public bool IsBrowsable
        {
            get { return _isBrowsable; }
            set { _isBrowsable = value; }
        }

        /// <summary>
        /// Gets or sets IsReadOnly, which makes this property editable or read-only in Visual Studio.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; }
        }

        /// <summary>
        /// Gets or sets the Mold, where this property belongs to.
        /// </summary>
        [XmlIgnore()]
        public Mold Mold
        {
            // Not serialized, so it must be set again after deserializing before UITypeEditor is
            // read for a named editor, which needs the mold's Path or Assembly.
            get { return _mold; }
            set { _mold = value; }
        }

        /// <summary>
        /// Gets or sets Name, which stands for the ID and it is unique throughout entire mold.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets PropertyEditor, which holds the information related to Type Editors.
        /// </summary>
        public PropertyEditor PropertyEditor
        {
            get { return _propertyEditor; }
            set { _propertyEditor = value; }
        }

        /// <summary>
        /// Gets or sets Type, which is the CLR type of the property represented.
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Gets UITypeEditor which is generated using property editor.
        /// </summary>
        [XmlIgnore()]
        public UITypeEditor UITypeEditor
        {
            get 
            {
                // Order of precedence: a cached editor, then a non-empty static list, then a named
                // editor type. A static list wins even when a named editor is also given.
                if (_uITypeEditor != null)
                    return _uITypeEditor;
                else if (_propertyEditor.StaticList.Count > 0)
                {
                    Dictionary<string, string> _list = new Dictionary<string, string>();
                    foreach (string s in _propertyEditor.StaticList)
                    {
                        // Dictionary.Add throws on a repeated key, so static list entries must be
                        // distinct and non-null. For example, ["Low", "High"] maps Low to Low and
                        // High to High.
                        _list.Add(s, s);
                    }
                    _uITypeEditor = new StaticListEditor(_list);
                    return _uITypeEditor;
                }
                else if (!string.IsNullOrEmpty(_propertyEditor.UITypeEditor))
                {
                    // A remote editor is loaded from RemoteAssembly, resolved relative to the
                    // mold's folder. Any other editor type is looked up in the mold's own
                    // assembly.
                    if (_propertyEditor.EditorType == EditorType.Remote)
                    {
                        try
                        {
                            // GetType is called with throwOnError set to false, so a missing type
                            // name does not throw here.
                            _uITypeEditor = CreateInstance(Assembly.LoadFrom(Path.Combine(_mold.Path, _propertyEditor.RemoteAssembly)).GetType(_propertyEditor.UITypeEditor, false));
                        }
                        catch (Exception ee)
                        {
                            // On failure the cache stays null, so every later read of UITypeEditor
                            // tries to load the assembly again and shows this message again.
                            MessageBox.Show(string.Format("Error while loading the assembly file.{0}Error Details: {1}", Environment.NewLine, ee.Message));
                        }
                    }
                    else
                        _uITypeEditor = CreateInstance(Mold.Assembly.GetType(_propertyEditor.UITypeEditor, false));
                    // Can return null when the type is missing or is not a UITypeEditor. A null
                    // result is not cached, so the lookup runs again on the next read.
                    return _uITypeEditor;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets or sets Value, which is the runtime value or the value at the time User set.
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion Properties 

        #region Methods (1) 

        // Private Methods (1) 

        private UITypeEditor CreateInstance(Type type)
        {
            object _object = ObjectHelper.CreateInstance(type);

            // Any object that is not a UITypeEditor is returned as null rather than as a failed
            // cast.
            if (_object is UITypeEditor)
                return _object as UITypeEditor;
            else
                return null;
        }

        #endregion Methods 
    }
}
