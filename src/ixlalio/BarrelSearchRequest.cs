/*
 * Holds the filter values for a barrel search, serialized by XmlSerializer as a subtype of
 * SearchRequest in the service's XML namespace. The properties are plain get/set wrappers over
 * private fields. Nothing here checks or combines them, so whoever reads the request decides what
 * each filter means.
 */
namespace PistolGrip.ixlalio {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.warehouse.example/jaws")]
    public class BarrelSearchRequest : SearchRequest {
        private string batchCodeField;
        
        private string colourField;
        
        /// <summary>
        /// empty, inUse and inactive are bools and are always serialized, so leaving one unset
        /// sends false instead of omitting the filter.
        /// </summary>
        private bool emptyField;
        
        private bool inUseField;
        
        private bool inactiveField;
        
        private string nameField;
        
        /// <summary>
        /// ownerId defaults to 0 and is written even when never set. ownerName is a string and is
        /// left out of the XML when null. Both can be set at once.
        /// </summary>
        private int ownerIdField;
        
        private string ownerNameField;
        
        /// <summary>
        /// state and colour are free-form strings, and this class enforces no set of allowed
        /// values.
        /// </summary>
        private string stateField;

        public string batchCode {
            get {
                return this.batchCodeField;
            }
            set {
                this.batchCodeField = value;
            }
        }

        public string colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }

        public bool empty {
            get {
                return this.emptyField;
            }
            set {
                this.emptyField = value;
            }
        }

        public bool inUse {
            get {
                return this.inUseField;
            }
            set {
                this.inUseField = value;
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

        public string ownerName {
            get {
                return this.ownerNameField;
            }
            set {
                this.ownerNameField = value;
            }
        }

        public string state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
    }
}
