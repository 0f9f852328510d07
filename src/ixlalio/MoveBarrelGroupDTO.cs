/*
 * Pairs a barrel group id with the stack coordinates it is to be moved to; both are serialized as
 * elements.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <summary>
    /// Request body for moving a barrel group to one or more locations.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MoveBarrelGroupDTO {
        
        private int barrelGroupIdField;
        
        private StackCoordDTO[] locationsField;
        
        public int barrelGroupId {
            get {
                return this.barrelGroupIdField;
            }
            set {
                this.barrelGroupIdField = value;
            }
        }
        
        /// <summary>
        /// The coordinates are written as repeated locations elements with no wrapper, so the
        /// number of targets is the number of elements; a null item carries xsi:nil.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("locations", IsNullable=true)]
        public StackCoordDTO[] locations {
            get {
                return this.locationsField;
            }
            set {
                this.locationsField = value;
            }
        }
    }
}
