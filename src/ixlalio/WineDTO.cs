/*
 * Extends ProductDTO with four members: alcoState, fraction and maloState strings, and a
 * liquidBatch typed as BaseDTO. When written, its elements follow all BaseDTO and ProductDTO
 * elements. SyncDataDTO delivers these in its wines list.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class WineDTO : ProductDTO {
        
        private string alcoStateField;
        
        private string fractionField;
        
        /// <summary>
        /// Typed BaseDTO, so the batch may be any type that BaseDTO lists with XmlIncludeAttribute,
        /// written with an xsi:type marker when it is a subtype; a null batch is left out.
        /// </summary>
        private BaseDTO liquidBatchField;
        
        private string maloStateField;
        
        public string alcoState {
            get {
                return this.alcoStateField;
            }
            set {
                this.alcoStateField = value;
            }
        }
        
        public string fraction {
            get {
                return this.fractionField;
            }
            set {
                this.fractionField = value;
            }
        }
        
        public BaseDTO liquidBatch {
            get {
                return this.liquidBatchField;
            }
            set {
                this.liquidBatchField = value;
            }
        }
        
        public string maloState {
            get {
                return this.maloStateField;
            }
            set {
                this.maloStateField = value;
            }
        }
    }
}
