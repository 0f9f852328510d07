/*
 * Returns the barrels matched by a search by extending SearchResponse with a single array of
 * results.
 */
namespace PistolGrip.ixlalio {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.warehouse.example/jaws")]
    public class BarrelSearchResponse : SearchResponse {
        private BarrelSearchResult[] barrelsField;
        
        /// <summary>
        /// The array is serialized flat, as one repeated barrels element per item with no wrapper
        /// element. A null item is written as a nil element.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("barrels", IsNullable=true)]
        public BarrelSearchResult[] barrels {
            get {
                return this.barrelsField;
            }
            set {
                this.barrelsField = value;
            }
        }
    }
}
