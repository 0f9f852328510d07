/*
 * Holds one named reading of a wine as four strings, which the XML serializer maps to elements of
 * the same names.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <summary>
    /// One measured value of a wine, e.g. a pH reading with its unit and date.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LiveMetricDTO {
        
        private string nameField;
        
        /// <summary>
        /// The value is text, not a number, so readings pass through unparsed and unchecked; a null
        /// string is simply left out of the XML.
        /// </summary>
        private string valueField;
        
        private string unitField;
        
        /// <summary>
        /// The date is also kept as a string, so this class enforces no date format, and sender and
        /// receiver must agree on one.
        /// </summary>
        private string dateField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        public string unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
        
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
}
