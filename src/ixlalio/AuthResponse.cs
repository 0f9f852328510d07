/*
 * Carries a reply made of four strings and a list of BarrelPolicyInfo key/value entries, which
 * XmlSerializer maps to and from XML. Each member is a plain get/set over its backing field, so
 * nothing here checks or validates the values the service sends.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AuthResponse {
        
        /// <summary>
        /// Null strings produce no element, so a reader cannot tell a missing value from one never
        /// set.
        /// </summary>
        private string authKeyField;
        
        private string authMessageField;
        
        private string contextNameField;
        
        private string individualNameField;
        
        private BarrelPolicyInfo[] policiesField;
        
        public string authKey {
            get {
                return this.authKeyField;
            }
            set {
                this.authKeyField = value;
            }
        }
        
        public string authMessage {
            get {
                return this.authMessageField;
            }
            set {
                this.authMessageField = value;
            }
        }
        
        public string contextName {
            get {
                return this.contextNameField;
            }
            set {
                this.contextNameField = value;
            }
        }
        
        public string individualName {
            get {
                return this.individualNameField;
            }
            set {
                this.individualNameField = value;
            }
        }
        
        /// <summary>
        /// Each policy becomes a separate policies element directly under this object, with no
        /// wrapping element. A null entry is written as an xsi:nil element, and a null array writes
        /// nothing.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("policies", IsNullable=true)]
        public BarrelPolicyInfo[] policies {
            get {
                return this.policiesField;
            }
            set {
                this.policiesField = value;
            }
        }
    }
}
