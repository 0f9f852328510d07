/*
 * Root of most records in this set: an int id, a name, a description and an inactive flag that
 * every subtype inherits. Its XmlIncludeAttribute list tells XmlSerializer which subtypes may
 * appear where a BaseDTO is declared, such as VesselDTO.product or WineDTO.liquidBatch. A subtype
 * missing from that list makes serialization through a BaseDTO-typed member fail with an
 * InvalidOperationException.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WorksheetDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CodedDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VesselDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelSearchResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelGroupDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TypedBaseDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(JobDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VesselTypeDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WineDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelGroupSearchResult))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BaseDTO {
        
        private string descriptionField;
        
        /// <summary>
        /// An int with no Specified flag, so it is always written and reads as 0 when the element
        /// is missing; a missing id therefore looks the same as id 0.
        /// </summary>
        private int idField;
        
        /// <summary>
        /// Always written; reads as false when absent.
        /// </summary>
        private bool inactiveField;
        
        private string nameField;
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        public bool inactive {
            get {
                return this.inactiveField;
            }
            set {
                this.inactiveField = value;
            }
        }
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }
}
