/*
 * Adds the list of jobs on the worksheet to what the base type carries.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <summary>
    /// A worksheet (work order) and the jobs listed on it.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class WorksheetDTO : BaseDTO {
        
        private JobDTO[] jobsField;
        
        /// <summary>
        /// Jobs are written as repeated jobs elements with no wrapper, a null entry as xsi:nil, and
        /// a null or empty array as no elements at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("jobs", IsNullable=true)]
        public JobDTO[] jobs {
            get {
                return this.jobsField;
            }
            set {
                this.jobsField = value;
            }
        }
    }
}
