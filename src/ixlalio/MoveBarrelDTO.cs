/*
 * Pairs an int barrel id with one StackCoordDTO. The id has no Specified flag, so it is always
 * written, and an unset barrelId goes out as 0.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MoveBarrelDTO {
        
        private int barrelIdField;
        
        private StackCoordDTO stackCoordField;
        
        public int barrelId {
            get {
                return this.barrelIdField;
            }
            set {
                this.barrelIdField = value;
            }
        }
        
        public StackCoordDTO stackCoord {
            get {
                return this.stackCoordField;
            }
            set {
                this.stackCoordField = value;
            }
        }
    }
}
