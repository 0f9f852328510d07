/*
 * Returns a name string and a list of warning strings. Each warning is its own warnings element,
 * and a null array writes none, so callers should treat a null warnings array and an empty one
 * alike.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VerifyAssetResponse {
        
        private string nameField;
        
        private string[] warningsField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("warnings", IsNullable=true)]
        public string[] warnings {
            get {
                return this.warningsField;
            }
            set {
                this.warningsField = value;
            }
        }
    }
}
