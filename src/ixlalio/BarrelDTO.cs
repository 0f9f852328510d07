/*
 * Describes one barrel on top of the vessel data it inherits from VesselDTO and the id, name and
 * inactive flag from BaseDTO. When serialized, the inherited elements come before these. The year
 * member uses the Specified pattern, so yearSpecified decides whether year appears at all. cooper,
 * fixedArea and forest carry a code plus the BaseDTO fields. group is typed as BaseDTO, so it can
 * hold any subtype that BaseDTO lists with XmlIncludeAttribute, marked with xsi:type.
 */
namespace PistolGrip.ixlalio  {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BarrelDTO : VesselDTO {
        
        private string barrelStateField;
        
        private string colourField;
        
        private CodedDTO cooperField;
        
        private CodedDTO fixedAreaField;
        
        private string fixedBayField;
        
        /// <summary>
        /// Nullable, so an absent position differs from zero. Because the property has
        /// IsNullable=true, a null value is sent as a nil element instead of being left out.
        /// </summary>
        private System.Nullable<int> fixedPositionField;
        
        private CodedDTO forestField;
        
        private string grainField;
        
        private BaseDTO groupField;
        
        /// <summary>
        /// A plain string here, unlike BarrelAssocDTO, which carries a structured StackCoordDTO.
        /// </summary>
        private string locationField;
        
        private string oakTypeField;
        
        private string toastField;
        
        private System.Nullable<int> yearField;
        
        /// <summary>
        /// Backs yearSpecified and is false by default. A newly built BarrelDTO therefore leaves
        /// year out of its XML, even after year is assigned, until this flag is set to true.
        /// </summary>
        private bool yearFieldSpecified;
        
        public string barrelState {
            get {
                return this.barrelStateField;
            }
            set {
                this.barrelStateField = value;
            }
        }
        
        public string colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        public CodedDTO cooper {
            get {
                return this.cooperField;
            }
            set {
                this.cooperField = value;
            }
        }
        
        public CodedDTO fixedArea {
            get {
                return this.fixedAreaField;
            }
            set {
                this.fixedAreaField = value;
            }
        }
        
        public string fixedBay {
            get {
                return this.fixedBayField;
            }
            set {
                this.fixedBayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> fixedPosition {
            get {
                return this.fixedPositionField;
            }
            set {
                this.fixedPositionField = value;
            }
        }
        
        public CodedDTO forest {
            get {
                return this.forestField;
            }
            set {
                this.forestField = value;
            }
        }
        
        public string grain {
            get {
                return this.grainField;
            }
            set {
                this.grainField = value;
            }
        }
        
        public BaseDTO group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
            }
        }
        
        public string location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        public string oakType {
            get {
                return this.oakTypeField;
            }
            set {
                this.oakTypeField = value;
            }
        }
        
        public string toast {
            get {
                return this.toastField;
            }
            set {
                this.toastField = value;
            }
        }
        
        /// <summary>
        /// When yearSpecified is true and year is null, the element is written as nil. When
        /// yearSpecified is false, nothing is written, whatever year holds.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. XmlSerializer finds it by the memberSpecified
        /// naming pattern and sets it to true when it reads a year element.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yearSpecified {
            get {
                return this.yearFieldSpecified;
            }
            set {
                this.yearFieldSpecified = value;
            }
        }
    }
}
