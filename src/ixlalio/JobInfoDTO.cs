/*
 * Carries the record of work on one job as flat properties that the XML serializer maps to
 * elements: an id, a free-text note, a type and a reference, the stack coordinates and scanned
 * asset locations involved, and a further numeric id. The class only stores values; it checks
 * nothing and holds no logic, so any rule on which fields must be filled together rests with the
 * code that builds it.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <summary>
    /// The work done on one job, sent when the job is saved or kept while it is suspended.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class JobInfoDTO {
        
        /// <summary>
        /// Value-type ids such as this one and miscId are always written, so an id that was never
        /// set goes out as 0 rather than being left out.
        /// </summary>
        private int jobIdField;
        
        private string noteField;
        
        private string typeField;
        
        private string referenceField;
        
        private StackCoordDTO[] locationsField;
        
        private ScannedAssetLocationDTO[] assetLocationsField;
        
        private int miscIdField;
        
        public int jobId {
            get {
                return this.jobIdField;
            }
            set {
                this.jobIdField = value;
            }
        }
        
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }
        
        /// <summary>
        /// Each array item becomes its own sibling locations element with no wrapper element, and a
        /// null item is written with xsi:nil; a null array and an empty one both produce no
        /// elements.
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
        
        [System.Xml.Serialization.XmlElementAttribute("assetLocations", IsNullable=true)]
        public ScannedAssetLocationDTO[] assetLocations {
            get {
                return this.assetLocationsField;
            }
            set {
                this.assetLocationsField = value;
            }
        }
        
        public int miscId {
            get {
                return this.miscIdField;
            }
            set {
                this.miscIdField = value;
            }
        }
    }
}
