/*
 * Carries the filter values for a search over groups of barrels as an XML-serialized request that
 * extends SearchRequest. Each property only reads or writes its backing field, with no checks.
 */
namespace PistolGrip.ixlalio {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.warehouse.example/jaws")]
    public class BarrelGroupSearchRequest : SearchRequest {
        private string batchCodeField;
        
        /// <summary>
        /// Because inactive is a bool, it is always serialized, so an unset filter is sent as false
        /// and is never left out.
        /// </summary>
        private bool inactiveField;
        
        private string nameField;
        
        /// <summary>
        /// ownerId defaults to 0 and is always written, so on the wire an owner that was never set
        /// looks the same as owner 0.
        /// </summary>
        private int ownerIdField;

        public string batchCode {
            get {
                return this.batchCodeField;
            }
            set {
                this.batchCodeField = value;
            }
        }

        public bool inactive {
            get {
                return this.inactiveField;
            }
            set {
                this.inactiveField = value;
            }
        }

        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        public int ownerId {
            get {
                return this.ownerIdField;
            }
            set {
                this.ownerIdField = value;
            }
        }
    }
}
