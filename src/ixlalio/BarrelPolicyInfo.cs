/*
 * Holds one string key and one string value and serves as the entry type of AuthResponse.policies.
 * Nothing enforces unique keys, so a list may carry the same key twice, and any lookup must decide
 * which one wins.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BarrelPolicyInfo {
        
        private string keyField;
        
        private string valueField;
        
        public string key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
