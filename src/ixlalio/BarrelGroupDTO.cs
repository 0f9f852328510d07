/*
 * Defines the shared vessel record and a barrel group built on it. VesselDTO adds asset, building,
 * capacity, owner, product and sanitation data to BaseDTO. Its XmlIncludeAttribute entries let a
 * VesselDTO-typed member carry a BarrelDTO or BarrelGroupDTO, tagged with xsi:type. BarrelGroupDTO
 * extends it with asset associations, a location text, a list of location strings and a barrel
 * count. Nothing keeps noOfBarrels in step with the length of locations or assetAssoc, so the
 * sender's values pass through as received.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelDTO))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelGroupDTO))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VesselDTO : BaseDTO {
        
        private string assetIdField;
        
        /// <summary>
        /// Typed as BaseDTO, so building and product can hold any type that BaseDTO lists with
        /// XmlIncludeAttribute; a subtype is written with an xsi:type marker.
        /// </summary>
        private BaseDTO buildingField;
        
        /// <summary>
        /// Value-type members such as capacity, inUse and todaysJobs have no Specified flag. They
        /// are always written, and a missing element leaves 0 or false on read.
        /// </summary>
        private double capacityField;
        
        private bool inUseField;
        
        /// <summary>
        /// Kept as a plain string, so no parsing or format check happens on read or write.
        /// </summary>
        private string lastSanitationField;
        
        private CodedDTO ownerField;
        
        private BaseDTO productField;
        
        private string sanitationStateField;
        
        private long todaysJobsField;
        
        public string assetId {
            get {
                return this.assetIdField;
            }
            set {
                this.assetIdField = value;
            }
        }
        
        public BaseDTO building {
            get {
                return this.buildingField;
            }
            set {
                this.buildingField = value;
            }
        }
        
        public double capacity {
            get {
                return this.capacityField;
            }
            set {
                this.capacityField = value;
            }
        }
        
        public bool inUse {
            get {
                return this.inUseField;
            }
            set {
                this.inUseField = value;
            }
        }
        
        public string lastSanitation {
            get {
                return this.lastSanitationField;
            }
            set {
                this.lastSanitationField = value;
            }
        }
        
        public CodedDTO owner {
            get {
                return this.ownerField;
            }
            set {
                this.ownerField = value;
            }
        }
        
        public BaseDTO product {
            get {
                return this.productField;
            }
            set {
                this.productField = value;
            }
        }
        
        public string sanitationState {
            get {
                return this.sanitationStateField;
            }
            set {
                this.sanitationStateField = value;
            }
        }
        
        public long todaysJobs {
            get {
                return this.todaysJobsField;
            }
            set {
                this.todaysJobsField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BarrelGroupDTO : VesselDTO {
        
        /// <summary>
        /// Written as repeated assetAssoc elements with no wrapper; a null array writes none, and a
        /// null item writes xsi:nil.
        /// </summary>
        private AssetAssocDTO[] assetAssocField;
        
        private string locationTextField;
        
        private string[] locationsField;
        
        /// <summary>
        /// Filled only from the XML. For example, a group whose locations array holds 3 strings
        /// still reports noOfBarrels as 0 if that element is missing.
        /// </summary>
        private int noOfBarrelsField;
        
        [System.Xml.Serialization.XmlElementAttribute("assetAssoc", IsNullable=true)]
        public AssetAssocDTO[] assetAssoc {
            get {
                return this.assetAssocField;
            }
            set {
                this.assetAssocField = value;
            }
        }
        
        public string locationText {
            get {
                return this.locationTextField;
            }
            set {
                this.locationTextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("locations", IsNullable=true)]
        public string[] locations {
            get {
                return this.locationsField;
            }
            set {
                this.locationsField = value;
            }
        }
        
        public int noOfBarrels {
            get {
                return this.noOfBarrelsField;
            }
            set {
                this.noOfBarrelsField = value;
            }
        }
    }
}
