/*
 * Carries one page of data: barrel attributes, lists of barrels, groups, jobs, storage areas and
 * wines, a page number, a lastPage flag and a sync string. Paging state lives only in pageNumber
 * and lastPage. Nothing here joins pages or checks that pageNumber rises, so merging lists across
 * pages is left to the code that reads them.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SyncDataDTO {
        
        /// <summary>
        /// Typed as BarrelAttribDTO, so the building and owner lists from VesselAttribDTO arrive
        /// together with the cooper, forest, oak type and state lists.
        /// </summary>
        private BarrelAttribDTO attributesField;
        
        /// <summary>
        /// Every list below is written as repeated elements of its own name with no wrapper. An
        /// empty or null array writes no elements, and a null item writes xsi:nil.
        /// </summary>
        private BarrelDTO[] barrelsField;
        
        private BarrelGroupDTO[] groupsField;
        
        private JobDTO[] jobsField;
        
        /// <summary>
        /// A bool with no Specified flag, so it reads as false when the element is missing, which
        /// looks the same as a page that is not the last.
        /// </summary>
        private bool lastPageField;
        
        private int pageNumberField;
        
        private CodedDTO[] storageAreasField;
        
        private string syncDateField;
        
        private WineDTO[] winesField;
        
        public BarrelAttribDTO attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("barrels", IsNullable=true)]
        public BarrelDTO[] barrels {
            get {
                return this.barrelsField;
            }
            set {
                this.barrelsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("groups", IsNullable=true)]
        public BarrelGroupDTO[] groups {
            get {
                return this.groupsField;
            }
            set {
                this.groupsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("jobs", IsNullable=true)]
        public JobDTO[] jobs {
            get {
                return this.jobsField;
            }
            set {
                this.jobsField = value;
            }
        }
        
        public bool lastPage {
            get {
                return this.lastPageField;
            }
            set {
                this.lastPageField = value;
            }
        }
        
        public int pageNumber {
            get {
                return this.pageNumberField;
            }
            set {
                this.pageNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("storageAreas", IsNullable=true)]
        public CodedDTO[] storageAreas {
            get {
                return this.storageAreasField;
            }
            set {
                this.storageAreasField = value;
            }
        }
        
        public string syncDate {
            get {
                return this.syncDateField;
            }
            set {
                this.syncDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wines", IsNullable=true)]
        public WineDTO[] wines {
            get {
                return this.winesField;
            }
            set {
                this.winesField = value;
            }
        }
    }
}
