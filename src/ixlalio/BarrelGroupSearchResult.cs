/*
 * A short group summary: the id, name, description and inactive flag from BaseDTO, plus a location
 * string and a barrel count. It is a lighter counterpart of BarrelGroupDTO, and
 * BarrelGroupSearchResponse returns it in a list.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class BarrelGroupSearchResult : BaseDTO {
        
        private string locationField;
        
        private int noOfBarrelsField;
        
        public string location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        /// <summary>
        /// An int, so a missing element reads as 0.
        /// </summary>
        public int noOfBarrels {
            get {
                return this.noOfBarrelsField;
            }
            set {
                this.noOfBarrelsField = value;
            }
        }
    }
}
