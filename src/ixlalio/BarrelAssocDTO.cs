/*
 * Pairs a list of AssetAssocDTO entries with one StackCoordDTO location, so both travel together
 * in one XML element.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BarrelAssocDTO {
        
        private AssetAssocDTO[] assocField;
        
        private StackCoordDTO locationField;
        
        /// <summary>
        /// Written as repeated assoc elements directly under this object, with no wrapper; null
        /// items become xsi:nil elements.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("assoc", IsNullable=true)]
        public AssetAssocDTO[] assoc {
            get {
                return this.assocField;
            }
            set {
                this.assocField = value;
            }
        }
        
        /// <summary>
        /// Declared as StackCoordDTO, so stopStack comes along with the CoordDTO members.
        /// </summary>
        public StackCoordDTO location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
    }
}
