using System.Collections.Generic;

namespace Norderio.Sculpture.SerializableTypes
{
    /// <summary>
    /// How a mold property is edited in the property grid: a static list of values, or a
    /// UITypeEditor type named by UITypeEditor.
    /// </summary>
    public class PropertyEditor
    {
        private bool _acceptOtherValues = true;
        private List<string> _staticList = new List<string>();
        private string _uITypeEditor = null;
        private EditorType _editorType = EditorType.Local;
        private string _remoteAssembly = null;

        /// <summary>
        /// Gets or sets whether values outside the list may be typed in. Defaults to true, so a
        /// property without a list stays editable by typing.
        /// </summary>
        public bool AcceptOtherValues
        {
            get { return _acceptOtherValues; }
            set { _acceptOtherValues = value; }
        }

        public List<string> StaticList
        {
            get { return _staticList; }
            set { _staticList = value; }
        }

        /// <summary>
        /// Gets or sets the full name of the UITypeEditor type.
        /// </summary>
        public string UITypeEditor
        {
            get { return _uITypeEditor; }
            set { _uITypeEditor = value; }
        }

        public EditorType EditorType
        {
            get { return _editorType; }
            set { _editorType = value; }
        }

        /// <summary>
        /// Gets or sets the assembly of a remote editor, relative to the mold's folder.
        /// </summary>
        public string RemoteAssembly
        {
            get { return _remoteAssembly; }
            set { _remoteAssembly = value; }
        }
    }
}
