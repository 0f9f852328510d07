/*
 * Describes one barrel found by a search: whatever BaseDTO carries plus a location string,
 * serialized in the service's XML namespace.
 */
namespace PistolGrip.ixlalio {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.warehouse.example/jaws")]
    public class BarrelSearchResult : BaseDTO {
        private string locationField;
        
        public string location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
    }
}
