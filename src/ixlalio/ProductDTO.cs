/*
 * Describes a product on top of BaseDTO: an amount string, lists of CompositionDTO and
 * LiveMetricDTO entries, a container typed VesselTypeDTO, and strings for location, ownership,
 * state and program name. WineDTO derives from it, and the XmlIncludeAttribute here lets a
 * ProductDTO-typed member carry a WineDTO marked with xsi:type. VesselDTO.product is typed BaseDTO
 * and relies on the include list in BaseDTO instead. SyncDataDTO sends its wines as WineDTO
 * directly.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(WineDTO))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ProductDTO : BaseDTO {
        
        /// <summary>
        /// A string, not a number, so no arithmetic or unit handling happens here, and any text the
        /// service sends is kept.
        /// </summary>
        private string amountField;
        
        /// <summary>
        /// Both lists are written as repeated compositions or liveMetrics elements with no wrapper.
        /// A null array writes nothing, and a null item writes an xsi:nil element.
        /// </summary>
        private CompositionDTO[] compositionsField;
        
        private VesselTypeDTO containerField;
        
        private LiveMetricDTO[] liveMetricsField;
        
        private string locationField;
        
        private string ownershipField;
        
        private string productStateField;
        
        private string programNameField;
        
        /// <summary>
        /// Like VesselDTO.todaysJobs, this is a long with no Specified flag, so it is always
        /// written and reads as 0 when absent.
        /// </summary>
        private long todaysJobsField;
        
        public string amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("compositions", IsNullable=true)]
        public CompositionDTO[] compositions {
            get {
                return this.compositionsField;
            }
            set {
                this.compositionsField = value;
            }
        }
        
        public VesselTypeDTO container {
            get {
                return this.containerField;
            }
            set {
                this.containerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("liveMetrics", IsNullable=true)]
        public LiveMetricDTO[] liveMetrics {
            get {
                return this.liveMetricsField;
            }
            set {
                this.liveMetricsField = value;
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
        
        public string ownership {
            get {
                return this.ownershipField;
            }
            set {
                this.ownershipField = value;
            }
        }
        
        public string productState {
            get {
                return this.productStateField;
            }
            set {
                this.productStateField = value;
            }
        }
        
        public string programName {
            get {
                return this.programNameField;
            }
            set {
                this.programNameField = value;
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
}
