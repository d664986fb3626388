/*
 * Describes one template: its path, an output pattern and output project, the element type it
 * applies to, an output condition, and flags for overwriting and single-file output. Every member
 * is a plain get/set pair with no validation. Unset values differ by type: the three leading
 * strings are null, the condition is empty, and the flags start true and false.
 */
using System.Xml.Serialization;

namespace Norderio.Sculpture.SerializableTypes
{
    public class Template
    {
        #region Properties

        private string _path;
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }
        
        private string _outputPattern;
        public string OutputPattern
        {
            get
            {
                return _outputPattern;
            }
            set
            {
                _outputPattern = value;
            }
        }

        private string _outputProject;
        public string OutputProject
        {
            get
            {
                return _outputProject;
            }
            set
            {
                _outputProject = value;
            }
        }
        /// <summary>
        /// Until set, this holds default(ElementType), the enum value whose underlying number is
        /// zero.
        /// </summary>
        private ElementType _appliedTo;
        public ElementType AppliedTo
        {
            get
            {
                return _appliedTo;
            }
            set
            {
                _appliedTo = value;
            }
        }

        /// <summary>
        /// Starts as an empty string rather than null, so an unset condition reads as "".
        /// </summary>
        private string _outputCondtion = string.Empty;
        public string OutputCondtion
        {
            get { return _outputCondtion; }
            set { _outputCondtion = value; }
        }

        /// <summary>
        /// Defaults to true, so a template configured without this flag overwrites by default.
        /// </summary>
        private bool _overWrite = true;
        public bool OverWrite
        {
            get { return _overWrite; }
            set { _overWrite = value; }
        }

        /// <summary>
        /// Defaults to false. Single-file output must be switched on explicitly.
        /// </summary>
        private bool _outputToSingleFile = false;
        public bool OutputToSingleFile
        {
            get { return _outputToSingleFile; }
            set { _outputToSingleFile = value; }
        }

        #endregion Properties
    }
}
