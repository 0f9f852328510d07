/*
 * Holds an asset id string and a code string that XmlSerializer reads and writes under the
 * service's XML namespace; BarrelAssocDTO, BarrelGroupDTO and JobDTO use it as their association
 * entry.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <summary>
    /// The debugger steps over these accessors, and design tools open the class as code.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AssetAssocDTO {
        
        private string assetIdField;
        
        private string codeField;
        
        public string assetId {
            get {
                return this.assetIdField;
            }
            set {
                this.assetIdField = value;
            }
        }
        
        public string code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
    }
}
