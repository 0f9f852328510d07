/*
 * Holds a tasting note as a wine id, the note text and a date, which the XML serializer maps to
 * elements of the same names.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    /// <summary>
    /// A tasting note for a wine, sent to the server or queued for the next sync.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TastingNoteDTO {
        
        /// <summary>
        /// An int, so it is always serialized, and a note whose id was never set goes out for wine
        /// 0.
        /// </summary>
        private int wineIdField;
        
        private string noteField;
        
        private string dateField;
        
        public int wineId {
            get {
                return this.wineIdField;
            }
            set {
                this.wineIdField = value;
            }
        }
        
        public string note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
            }
        }
        
        /// <summary>
        /// A plain string: no date format or parsing is applied here, so the caller decides what
        /// text goes in.
        /// </summary>
        public string date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
            }
        }
    }
}
