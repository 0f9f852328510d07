/*
 * Holds the shared lists for vessels: buildings as BaseDTO entries and owners as CodedDTO entries.
 * BarrelAttribDTO extends it, and the XmlIncludeAttribute lets a VesselAttribDTO-typed member
 * carry that subtype with an xsi:type marker.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelAttribDTO))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VesselAttribDTO {
        
        private BaseDTO[] buildingsField;
        
        private CodedDTO[] ownersField;
        
        /// <summary>
        /// Entries are typed BaseDTO, so any subtype that BaseDTO includes may appear, tagged with
        /// xsi:type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("buildings", IsNullable=true)]
        public BaseDTO[] buildings {
            get {
                return this.buildingsField;
            }
            set {
                this.buildingsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("owners", IsNullable=true)]
        public CodedDTO[] owners {
            get {
                return this.ownersField;
            }
            set {
                this.ownersField = value;
            }
        }
    }
}
