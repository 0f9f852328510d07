/*
 * Base for search replies: a limited flag and a message string, which BarrelGroupSearchResponse
 * and BarrelSearchResponse extend with their result lists. The XmlIncludeAttribute entries let a
 * SearchResponse-typed member hold either subtype, marked with xsi:type.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelGroupSearchResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelSearchResponse))]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SearchResponse {
        
        /// <summary>
        /// Always written; reads as false when the element is absent.
        /// </summary>
        private bool limitedField;
        
        private string messageField;
        
        public bool limited {
            get {
                return this.limitedField;
            }
            set {
                this.limitedField = value;
            }
        }
        
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
}
