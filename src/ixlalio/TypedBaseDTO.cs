/*
 * Adds a single type string to BaseDTO. JobDTO lists its task resources as this type, and the
 * XmlIncludeAttribute in BaseDTO lets it also appear in BaseDTO-typed members with an xsi:type
 * marker.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TypedBaseDTO : BaseDTO {
        
        private string typeField;
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
