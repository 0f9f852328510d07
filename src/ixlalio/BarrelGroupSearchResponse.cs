/*
 * Adds a list of BarrelGroupSearchResult entries to the limited flag and message from
 * SearchResponse, each written as its own barrelGroups element. SearchResponse names this type
 * with XmlIncludeAttribute, so a SearchResponse-typed member can hold it.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BarrelGroupSearchResponse : SearchResponse {
        
        private BarrelGroupSearchResult[] barrelGroupsField;
        
        [System.Xml.Serialization.XmlElementAttribute("barrelGroups", IsNullable=true)]
        public BarrelGroupSearchResult[] barrelGroups {
            get {
                return this.barrelGroupsField;
            }
            set {
                this.barrelGroupsField = value;
            }
        }
    }
}
