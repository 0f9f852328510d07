/*
 * Holds the options for a coordinate: a list of orientation strings and a list of storage areas
 * typed as BaseDTO. It stands alone rather than deriving from VesselAttribDTO.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CoordAttribDTO {
        
        private string[] orientationsField;
        
        private BaseDTO[] storageAreasField;
        
        [System.Xml.Serialization.XmlElementAttribute("orientations", IsNullable=true)]
        public string[] orientations {
            get {
                return this.orientationsField;
            }
            set {
                this.orientationsField = value;
            }
        }
        
        /// <summary>
        /// Because the items are typed BaseDTO, an entry may be any subtype that BaseDTO lists,
        /// such as CodedDTO, and is then tagged with xsi:type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("storageAreas", IsNullable=true)]
        public BaseDTO[] storageAreas {
            get {
                return this.storageAreasField;
            }
            set {
                this.storageAreasField = value;
            }
        }
    }
}
