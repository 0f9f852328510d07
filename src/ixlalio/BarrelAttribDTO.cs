/*
 * Adds four lists to the building and owner lists from VesselAttribDTO: CodedDTO entries for
 * coopers and forests, and plain strings for oak types and states. VesselAttribDTO names this type
 * with XmlIncludeAttribute, so an instance held in a VesselAttribDTO-typed member is written with
 * an xsi:type marker. SyncDataDTO declares its attributes member directly as this type.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BarrelAttribDTO : VesselAttribDTO {
        
        private CodedDTO[] coopersField;
        
        private CodedDTO[] forestsField;
        
        /// <summary>
        /// String arrays are written as repeated elements of the same name, each holding one text
        /// value, with a nil element for any null string.
        /// </summary>
        private string[] oakTypesField;
        
        private string[] statesField;
        
        [System.Xml.Serialization.XmlElementAttribute("coopers", IsNullable=true)]
        public CodedDTO[] coopers {
            get {
                return this.coopersField;
            }
            set {
                this.coopersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("forests", IsNullable=true)]
        public CodedDTO[] forests {
            get {
                return this.forestsField;
            }
            set {
                this.forestsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("oakTypes", IsNullable=true)]
        public string[] oakTypes {
            get {
                return this.oakTypesField;
            }
            set {
                this.oakTypesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("states", IsNullable=true)]
        public string[] states {
            get {
                return this.statesField;
            }
            set {
                this.statesField = value;
            }
        }
    }
}
