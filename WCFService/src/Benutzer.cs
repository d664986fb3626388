/*
 * Holds one user record (an id, six text fields and a password) as a WCF data contract, raising
 * change notifications through the base class whenever a property's value actually changes. The
 * constructors, the static factory and Copy all assign through the property setters, so every way
 * of building an instance runs the same change checks. Instances can be duplicated with Copy or
 * Clone, compared field by field with Equals, and rendered as a tag-per-field text block by
 * ToString, which hides the password.
 */
using System;
using System.Runtime.Serialization;

namespace WCFService
{
    /// <summary>
    /// Name and Namespace fix the wire contract, so renaming the class or its properties does not
    /// change the serialized element names.
    /// </summary>
    [DataContract(Name = "Benutzer", Namespace = "urn:Norderio.Sculpture")]
    public class Benutzer: DataContractBase, ICloneable
    {
        #region private members
        /// <summary>
        /// These backing fields start as Guid.Empty and null; assigning them directly skips the
        /// change notifications that the setters raise.
        /// </summary>
        private Guid _idx;
        private string _PersNr;
        private string _Name;
        private string _Vorname;
        private string _Login;
        private string _Password;
        #endregion 

        #region Constructors
        public Benutzer()
        {
        }
        /// <summary>
        /// Assigns through the setters, so a value equal to the default (Guid.Empty or null) raises
        /// no notification, while every other value raises one.
        /// </summary>
        public Benutzer(System.Guid idx, string persnr, string name, string vorname, string login, string password)
        {
            this.idx = idx;
            this.PersNr = persnr;
            this.Name = name;
            this.Vorname = vorname;
            this.Login = login;
            this.Password = password;
        }
        #endregion

        #region static members
        /// <summary>
        /// Builds the same state as the six-argument constructor, but starts from the parameterless
        /// one and then sets each property.
        /// </summary>
        public static Benutzer CreateBenutzer(Guid idx, string persnr, string name, string vorname, string login, string password)
        {
            Benutzer o = new Benutzer();
            o.idx = idx;
            o.PersNr = persnr;
            o.Name = name;
            o.Vorname = vorname;
            o.Login = login;
            o.Password = password;
            return o;
        }

        #endregion
        #region public properties

        /// <summary>
        /// Order 1 to 6 puts the elements in this property order on the wire, and IsRequired =
        /// false lets a message omit any of them, leaving that property at its default.
        /// </summary>
        [DataMember(Order = 1, IsRequired = false, Name = "idx")]
        public System.Guid idx
        {
            get { return _idx; }
            set
            {
                // Notifications fire only on a real change, so setting idx to its current value
                // raises neither SendPropertyChanging nor SendPropertyChanged.
                if (_idx != value)
                {
                    this.SendPropertyChanging();
                    _idx = value;
                    this.SendPropertyChanged(@"idx");
                }
            }
        }

        [DataMember(Order = 2, IsRequired = false, Name = "PersNr")]
        public string PersNr
        {
            get { return _PersNr; }
            set
            {
                // For strings, != compares contents ordinally and case-sensitively: "abc" and
                // "ABC" count as a change, and null versus "" also counts as a change.
                if (_PersNr != value)
                {
                    this.SendPropertyChanging();
                    _PersNr = value;
                    this.SendPropertyChanged(@"PersNr");
                }
            }
        }

        [DataMember(Order = 3, IsRequired = false, Name = "Name")]
        public string Name
        {
            get { return _Name; }
            set
            {
                if (_Name != value)
                {
                    this.SendPropertyChanging();
                    _Name = value;
                    this.SendPropertyChanged(@"Name");
                }
            }
        }

        [DataMember(Order = 4, IsRequired = false, Name = "Vorname")]
        public string Vorname
        {
            get { return _Vorname; }
            set
            {
                if (_Vorname != value)
                {
                    this.SendPropertyChanging();
                    _Vorname = value;
                    this.SendPropertyChanged(@"Vorname");
                }
            }
        }

        [DataMember(Order = 5, IsRequired = false, Name = "Login")]
        public string Login
        {
            get { return _Login; }
            set
            {
                if (_Login != value)
                {
                    this.SendPropertyChanging();
                    _Login = value;
                    this.SendPropertyChanged(@"Login");
                }
            }
        }

        [DataMember(Order = 6, IsRequired = false, Name = "Password")]
        public string Password
        {
            get { return _Password; }
            set
            {
                if (_Password != value)
                {
                    this.SendPropertyChanging();
                    _Password = value;
                    this.SendPropertyChanged(@"Password");
                }
            }
        }
        #endregion 

        #region public methods

        /// <summary>
        /// Strings are immutable, so copying their references gives an independent copy; each
        /// non-default value also raises change notifications on the new object.
        /// </summary>
        public Benutzer Copy()
        {
            Benutzer objCopy = new Benutzer();
            objCopy.idx = this.idx;
            objCopy.PersNr = this.PersNr;
            objCopy.Name = this.Name;
            objCopy.Vorname = this.Vorname;
            objCopy.Login = this.Login;
            objCopy.Password = this.Password;
            return objCopy;
        }

        /// <summary>
        /// Returns the result of Copy typed as object, which is what ICloneable requires.
        /// </summary>
        public object Clone()
        {
            Benutzer myClone = this.Copy();
            return myClone;
        }

        /// <summary>
        /// obj must not be null, because its members are read without a check. This overload is
        /// chosen only when the argument's static type is Benutzer, since Equals(object) is not
        /// overridden here.
        /// </summary>
        public bool Equals(Benutzer obj)
        {
            if (obj.idx != this.idx) return false;
            if (obj.PersNr != this.PersNr) return false;
            if (obj.Name != this.Name) return false;
            if (obj.Vorname != this.Vorname) return false;
            if (obj.Login != this.Login) return false;
            if (obj.Password != this.Password) return false;
            return true;
        }

        /// <summary>
        /// idx is always written, even when it is Guid.Empty. The other fields are skipped only
        /// when null, so an empty string still produces an empty tag pair.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder strBuild = new System.Text.StringBuilder();
            strBuild.AppendFormat("<idx>{0}</idx>{1}", this.idx.ToString(), System.Environment.NewLine);
            if (this.PersNr != null) strBuild.AppendFormat("<PersNr>{0}</PersNr>{1}", this.PersNr.ToString(), System.Environment.NewLine);
            if (this.Name != null) strBuild.AppendFormat("<Name>{0}</Name>{1}", this.Name.ToString(), System.Environment.NewLine);
            if (this.Vorname != null) strBuild.AppendFormat("<Vorname>{0}</Vorname>{1}", this.Vorname.ToString(), System.Environment.NewLine);
            if (this.Login != null) strBuild.AppendFormat("<Login>{0}</Login>{1}", this.Login.ToString(), System.Environment.NewLine);
            // Only the presence of a password shows; its value is replaced by a fixed mask.
            if (this.Password != null) strBuild.AppendFormat("<Password>{0}</Password>{1}", "********", System.Environment.NewLine);
            return strBuild.ToString();
        }

        #endregion
    } // END Benutzer

} // END namespace WCFService
