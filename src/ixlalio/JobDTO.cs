/*
 * Describes one job on top of BaseDTO. It carries flags for what the job allows, who assigned it
 * and to whom, the assets and StackCoordDTO coordinates it involves, its schedule and state
 * strings, and a list of TypedBaseDTO resources. The class only holds values: completed,
 * actionable, editableCoords and the other flags are not checked against each other or against
 * state, so every combination the service sends is kept. SyncDataDTO delivers jobs as a list next
 * to barrels and groups.
 */
namespace PistolGrip.ixlalio  {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://mobile.wms.dorrarel.com/jaws")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class JobDTO : BaseDTO {
        
        /// <summary>
        /// None of these bools has a Specified flag, so all are always written and a missing
        /// element reads as false. For example, a reply without forceLocation gives forceLocation
        /// false.
        /// </summary>
        private bool actionableField;

        private bool allowInactiveAssetsField;

        private string assignedByNameField;

        private string assignedToNameField;

        /// <summary>
        /// Written as repeated associations elements with no wrapper; null items become xsi:nil
        /// elements.
        /// </summary>
        private AssetAssocDTO[] associationsField;

        private bool completedField;

        /// <summary>
        /// Each coord is a StackCoordDTO, so any entry can carry stopStack as well as the CoordDTO
        /// fields.
        /// </summary>
        private StackCoordDTO[] coordsField;

        private bool editableCoordsField;

        private bool forceLocationField;

        private string noteField;

        /// <summary>
        /// An int with no Specified flag; an absent part reads as 0.
        /// </summary>
        private int partField;

        private string referenceField;

        /// <summary>
        /// Held as a string, so no parsing or format check happens on read or write.
        /// </summary>
        private string scheduledDateField;

        private string stateField;

        /// <summary>
        /// Typed as a string, so whatever it holds travels as element text.
        /// </summary>
        private string suspendedJobInfoDTOField;

        /// <summary>
        /// Items are declared as TypedBaseDTO, which adds a type string to BaseDTO, and each is
        /// written as a separate taskResources element.
        /// </summary>
        private TypedBaseDTO[] taskResourcesField;

        /// <summary>
        /// This type string belongs to the job; TypedBaseDTO.type inside each taskResources entry
        /// is a separate element.
        /// </summary>
        private string typeField;

        public bool actionable {
            get {
                return this.actionableField;
            }
            set {
                this.actionableField = value;
            }
        }

        public bool allowInactiveAssets {
            get {
                return this.allowInactiveAssetsField;
            }
            set {
                this.allowInactiveAssetsField = value;
            }
        }

        public string assignedByName {
            get {
                return this.assignedByNameField;
            }
            set {
                this.assignedByNameField = value;
            }
        }

        public string assignedToName {
            get {
                return this.assignedToNameField;
            }
            set {
                this.assignedToNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("associations", IsNullable=true)]
        public AssetAssocDTO[] associations {
            get {
                return this.associationsField;
            }
            set {
                this.associationsField = value;
            }
        }

        public bool completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("coords", IsNullable=true)]
        public StackCoordDTO[] coords {
            get {
                return this.coordsField;
            }
            set {
                this.coordsField = value;
            }
        }

        public bool editableCoords {
            get {
                return this.editableCoordsField;
            }
            set {
                this.editableCoordsField = value;
            }
        }

        public bool forceLocation {
            get {
                return this.forceLocationField;
            }
            set {
                this.forceLocationField = value;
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

        public int part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
            }
        }

        public string reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
            }
        }

        public string scheduledDate {
            get {
                return this.scheduledDateField;
            }
            set {
                this.scheduledDateField = value;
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

        public string suspendedJobInfoDTO {
            get {
                return this.suspendedJobInfoDTOField;
            }
            set {
                this.suspendedJobInfoDTOField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("taskResources", IsNullable=true)]
        public TypedBaseDTO[] taskResources {
            get {
                return this.taskResourcesField;
            }
            set {
                this.taskResourcesField = value;
            }
        }

        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
