/*
 * Describes a place in storage as an aisle, a stack and a position, plus a storage area given both
 * as an int and as a name. The XmlIncludeAttribute for StackCoordDTO lets a CoordDTO-typed member
 * carry that subtype. The members shown elsewhere, however, declare StackCoordDTO directly.
 */
namespace PistolGrip.ixlalio  {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StackCoordDTO))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CoordDTO {
        
        private string aisleField;
        
        /// <summary>
        /// Nullable, with IsNullable=true on the property, so a null position is written as a nil
        /// element, unlike storageArea, which always writes a number.
        /// </summary>
        private System.Nullable<int> positionField;
        
        private string stackField;
        
        /// <summary>
        /// Nothing checks that storageArea and storageAreaName refer to the same area; each is
        /// copied as received.
        /// </summary>
        private int storageAreaField;
        
        private string storageAreaNameField;
        
        public string aisle {
            get {
                return this.aisleField;
            }
            set {
                this.aisleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        public string stack {
            get {
                return this.stackField;
            }
            set {
                this.stackField = value;
            }
        }
        
        public int storageArea {
            get {
                return this.storageAreaField;
            }
            set {
                this.storageAreaField = value;
            }
        }
        
        public string storageAreaName {
            get {
                return this.storageAreaNameField;
            }
            set {
                this.storageAreaNameField = value;
            }
        }
    }
}
