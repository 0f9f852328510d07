/*
 * Holds one composition entry as a text description and a numeric percentage, which the XML
 * serializer reads and writes as elements named after the properties.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <summary>
    /// One part of a wine's composition, e.g. a variety and its percentage.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CompositionDTO {
        
        private string descriptionField;
        
        /// <summary>
        /// A double, so it is always written, and it reads back as 0 when the element is absent;
        /// nothing here checks its range or that the parts add up to 100.
        /// </summary>
        private double percentageField;
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public double percentage {
            get {
                return this.percentageField;
            }
            set {
                this.percentageField = value;
            }
        }
    }
}
