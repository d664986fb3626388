/*
 * A data contract that links one user id to one group id under its own idx. It is serialized as
 * idx, BenutzerId and BenutzergruppeId, in that order. Each setter raises the base class change
 * notifications only when the value really changes. Copy and Clone build a new instance through
 * those setters, Equals compares all three ids, and ToString prints them as tagged lines.
 */
#pragma warning disable 1591

using System;
using System.Runtime.Serialization;

namespace WCFService {
    [DataContract(Namespace = "urn:Norderio.Sculpture", Name="BezBenutzerGruppe")]
    public class BezBenutzerGruppe : DataContractBase, ICloneable
    {
        /// <summary>
        /// Guid backing fields hold their default value until a setter assigns one.
        /// </summary>
        private System.Guid _idx;
        
        private System.Guid _BenutzerId;
        
        private System.Guid _BenutzergruppeId;
        
        public BezBenutzerGruppe()
        {
        }
        
        public BezBenutzerGruppe(System.Guid idx, System.Guid benutzerid, System.Guid benutzergruppeid)
        {
            // Assigns through the properties rather than the fields, so change notifications fire
            // during construction.
            this.idx = idx;
            this.BenutzerId = benutzerid;
            this.BenutzergruppeId = benutzergruppeid;
        }
        /// <summary>
        /// Gives the same result as the three-argument constructor, built from the parameterless
        /// constructor plus the setters.
        /// </summary>
        public static BezBenutzerGruppe CreateBezBenutzerGruppe(System.Guid idx, System.Guid benutzerid, System.Guid benutzergruppeid)
        {
            BezBenutzerGruppe bezbenutzergruppe = new BezBenutzerGruppe();
            bezbenutzergruppe.idx = idx;
            bezbenutzergruppe.BenutzerId = benutzerid;
            bezbenutzergruppe.BenutzergruppeId = benutzergruppeid;
            return bezbenutzergruppe;
        }
        
        /// <summary>
        /// IsRequired=false lets a message omit the member, and then the field keeps its default.
        /// Order fixes its position among the three members.
        /// </summary>
        [DataMember(Name="idx", IsRequired=false, Order=1)]
        public System.Guid idx
        {
            get
            {
                return this._idx;
            }
            set
            {
                // SendPropertyChanging runs before the write and SendPropertyChanged with the
                // property name runs after it. Assigning the current value skips both.
                if ((this._idx != value))
                {
                    this.SendPropertyChanging();
                    this._idx = value;
                    this.SendPropertyChanged("idx");
                }
            }
        }

        [DataMember(Name="BenutzerId", IsRequired=false, Order=2)]
        public System.Guid BenutzerId
        {
            get
            {
                return this._BenutzerId;
            }
            set
            {
                if ((this._BenutzerId != value))
                {
                    this.SendPropertyChanging();
                    this._BenutzerId = value;
                    this.SendPropertyChanged("BenutzerId");
                }
            }
        }
        
        [DataMember(Name="BenutzergruppeId", IsRequired=false, Order=3)]
        public System.Guid BenutzergruppeId
        {
            get
            {
                return this._BenutzergruppeId;
            }
            set
            {
                if ((this._BenutzergruppeId != value))
                {
                    this.SendPropertyChanging();
                    this._BenutzergruppeId = value;
                    this.SendPropertyChanged("BenutzergruppeId");
                }
            }
        }
        
        /// <summary>
        /// The new instance receives its values through the setters, so it raises its own
        /// notifications.
        /// </summary>
        public BezBenutzerGruppe Copy()
        {
            BezBenutzerGruppe bezbenutzergruppe = new BezBenutzerGruppe();
            bezbenutzergruppe.idx = this.idx;
            bezbenutzergruppe.BenutzerId = this.BenutzerId;
            bezbenutzergruppe.BenutzergruppeId = this.BenutzergruppeId;
            return bezbenutzergruppe;
        }
        
        public object Clone()
        {
            return this.Copy();
        }
        
        /// <summary>
        /// An overload taking BezBenutzerGruppe, not an override of object.Equals, so code that
        /// calls object.Equals or GetHashCode does not use it.
        /// </summary>
        public bool Equals(BezBenutzerGruppe obj)
        {
            bool eq;
            // Guid == and Guid.Equals both compare by value, so the two styles here behave the
            // same.
            eq = ((this.idx==obj.idx) 
                        && (this.BenutzerId.Equals(obj.BenutzerId)));
            if ((eq == false))
            {
                return false;
            }
            eq = (this.BenutzergruppeId.Equals(obj.BenutzergruppeId));
            if ((eq == false))
            {
                return false;
            }
            return true;
        }
        
        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            // Each id is printed in the default Guid format between tags named after its property,
            // followed by Environment.NewLine, which gives three lines in total.
            builder.AppendFormat("<idx>{0}</idx>{1}", this.idx.ToString(), Environment.NewLine);
            builder.AppendFormat("<BenutzerId>{0}</BenutzerId>{1}", this.BenutzerId.ToString(), Environment.NewLine);
            builder.AppendFormat("<BenutzergruppeId>{0}</BenutzergruppeId>{1}", this.BenutzergruppeId.ToString(), Environment.NewLine);
            return builder.ToString();
        }
    }
}

#pragma warning restore 1591
