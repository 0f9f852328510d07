/*
 * Records where a scanned asset sits: the asset ID, the storage area, and an optional bay,
 * position and partial amount. It is a plain XML-serialized data object whose properties only read
 * and write their fields.
 */
namespace PistolGrip.ixlalio {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.warehouse.example/jaws")]
    public class ScannedAssetLocationDTO {
        private string assetIdField;
        
        private string bayField;
        
        private System.Nullable<double> partialAmountField;
        
        private System.Nullable<int> positionField;
        
        /// <summary>
        /// storageAreaId is a plain int, so it is always sent and is 0 when never set.
        /// </summary>
        private int storageAreaIdField;

        public string assetId {
            get {
                return this.assetIdField;
            }
            set {
                this.assetIdField = value;
            }
        }

        public string bay {
            get {
                return this.bayField;
            }
            set {
                this.bayField = value;
            }
        }

        /// <summary>
        /// partialAmount and position are nullable so they can have no value. With IsNullable=true,
        /// a null is written as an element marked xsi:nil instead of being dropped, and it reads
        /// back as null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<double> partialAmount {
            get {
                return this.partialAmountField;
            }
            set {
                this.partialAmountField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }

        public int storageAreaId {
            get {
                return this.storageAreaIdField;
            }
            set {
                this.storageAreaIdField = value;
            }
        }
    }
}
