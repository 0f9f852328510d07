/*
 * Adds one stopStack string to the aisle, stack, position and storage-area members of CoordDTO.
 * Its element is written after the inherited ones, and a null stopStack is left out.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class StackCoordDTO : CoordDTO {
        
        private string stopStackField;
        
        public string stopStack {
            get {
                return this.stopStackField;
            }
            set {
                this.stopStackField = value;
            }
        }
    }
}
