/*
 * Serves as the common base for search requests. XmlInclude registers both barrel request types,
 * so a value typed as SearchRequest is serialized with its actual subtype.
 */
namespace PistolGrip.ixlalio {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.warehouse.example/jaws")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelSearchRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarrelGroupSearchRequest))]
    public class SearchRequest {
    }
}
