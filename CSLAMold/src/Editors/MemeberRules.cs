/*
 * Holds one role's permission settings: a role name plus separate allow and deny flags for reading
 * and writing. The four flags start false and the role name starts null. It derives from
 * UITypeEditor but overrides none of its members, so it adds only these five properties.
 */
using Norderio.Sculpture;
using System.Drawing.Design;

namespace CSLAMold.Editors
{
    public class MemeberRules : System.Drawing.Design.UITypeEditor
    {
        private string _role;
        private bool _allowRead = false;
        private bool _allowWrite = false;
        private bool _denyRead = false;
        private bool _denyWrite = false;


        public string Role
        {
            get { return _role; }
            set { _role = value; }
        }

        public bool AllowRead
        {
            get { return _allowRead; }
            set { _allowRead = value; }
        }

        public bool AllowWrite
        {
            get { return _allowWrite; }
            set { _allowWrite = value; }
        }

        public bool DenyRead
        {
            get { return _denyRead; }
            set { _denyRead = value; }
        }

        public bool DenyWrite
        {
            get { return _denyWrite; }
            set { _denyWrite = value; }
        }

       
    }
}
