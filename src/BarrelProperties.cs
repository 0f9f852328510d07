/*
 * Edits one barrel record on a form. initialise stores the interface and the BarrelDTO, binds the
 * combo boxes to lookup lists from AttributeManager, then copies the DTO's values into the
 * controls. update writes the controls back into that same DTO object. connectDataSources must run
 * before copyDTOToUI, because the owner, forest, cooper and building selections are found by
 * scanning the combo boxes' bound items.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PistolGrip
{
    public class BarrelProperties : System.Windows.Forms.UserControl
    {
        #region UI Controls
        private System.ComponentModel.IContainer components;
        private Label label6;
        private ComboBox cbOwner;
        private Label label5;
        private NumericTextBox tbCapacity;
        private Label label4;
        private ComboBox cbState;
        private TextBox tbAssetId;
        private Label label3;
        private TextBox tbCode;
        private Label label2;
        private DateTimePicker dtSanDate;
        private CheckBox cbSanDate;
        private ComboBox cbCooper;
        private Label lbCooper;
        private ComboBox cbForest;
        private Label label8;
        private Label label7;
        private Label lbOakType;
        private ComboBox cbOakType;
        private Label label1;
        private TextBox tbToast;
        private Label label9;
        private TextBox tbGrain;
        private Label lbBuilding;
        private ComboBox cbBuilding;
        private TextBox tbYear;
        #endregion
        /// <summary>
        /// Kept from initialise and passed to AttributeManager.GetInstance to fetch the lookup
        /// lists.
        /// </summary>
        private MobileInterface mi;
        /// <summary>
        /// The DTO given to initialise; update writes into this same instance, so the caller sees
        /// the edits in its own object.
        /// </summary>
        private ixlalio.BarrelDTO barrel;
        protected override void Dispose( bool disposing )
        {
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Creates and places the labels and inputs. Only the San. Date checkbox gets an event
        /// handler; the starred labels are Code, Owner, Capacity and Building.
        /// </summary>
        private void InitializeComponent()
        {
            this.label6 = new System.Windows.Forms.Label();
            this.cbOwner = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbState = new System.Windows.Forms.ComboBox();
            this.tbAssetId = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tbCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dtSanDate = new System.Windows.Forms.DateTimePicker();
            this.cbSanDate = new System.Windows.Forms.CheckBox();
            this.cbCooper = new System.Windows.Forms.ComboBox();
            this.lbCooper = new System.Windows.Forms.Label();
            this.cbForest = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lbOakType = new System.Windows.Forms.Label();
            this.cbOakType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tbToast = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.tbGrain = new System.Windows.Forms.TextBox();
            this.lbBuilding = new System.Windows.Forms.Label();
            this.cbBuilding = new System.Windows.Forms.ComboBox();
            this.tbCapacity = new NumericTextBox();
            this.tbYear = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 20);
            this.label6.Text = "Owner*";
            // 
            // cbOwner
            // 
            this.cbOwner.Location = new System.Drawing.Point(104, 53);
            this.cbOwner.Name = "cbOwner";
            this.cbOwner.Size = new System.Drawing.Size(106, 22);
            this.cbOwner.TabIndex = 1030;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(7, 81);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(69, 20);
            this.label5.Text = "Capacity*";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(7, 308);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 20);
            this.label4.Text = "San. State";
            // 
            // cbState
            // 
            this.cbState.Location = new System.Drawing.Point(104, 305);
            this.cbState.Name = "cbState";
            this.cbState.Size = new System.Drawing.Size(106, 22);
            this.cbState.TabIndex = 1120;
            // 
            // tbAssetId
            // 
            this.tbAssetId.Location = new System.Drawing.Point(104, 28);
            this.tbAssetId.Name = "tbAssetId";
            this.tbAssetId.Size = new System.Drawing.Size(106, 21);
            this.tbAssetId.TabIndex = 1020;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(69, 20);
            this.label3.Text = "Asset Id";
            // 
            // tbCode
            // 
            this.tbCode.Location = new System.Drawing.Point(104, 3);
            this.tbCode.Name = "tbCode";
            this.tbCode.Size = new System.Drawing.Size(106, 21);
            this.tbCode.TabIndex = 1010;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 4);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 20);
            this.label2.Text = "Code*";
            // 
            // dtSanDate
            // 
            this.dtSanDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtSanDate.Location = new System.Drawing.Point(104, 331);
            this.dtSanDate.Name = "dtSanDate";
            this.dtSanDate.Size = new System.Drawing.Size(106, 22);
            this.dtSanDate.TabIndex = 1140;
            this.dtSanDate.Value = new System.DateTime(2008, 10, 14, 0, 0, 0, 0);
            // 
            // cbSanDate
            // 
            this.cbSanDate.Location = new System.Drawing.Point(6, 333);
            this.cbSanDate.Name = "cbSanDate";
            this.cbSanDate.Size = new System.Drawing.Size(91, 20);
            this.cbSanDate.TabIndex = 1130;
            this.cbSanDate.Text = "San. Date";
            this.cbSanDate.Click += new System.EventHandler(this.cbSanDate_Click);
            // 
            // cbCooper
            // 
            this.cbCooper.Location = new System.Drawing.Point(104, 135);
            this.cbCooper.Name = "cbCooper";
            this.cbCooper.Size = new System.Drawing.Size(106, 22);
            this.cbCooper.TabIndex = 1060;
            // 
            // lbCooper
            // 
            this.lbCooper.Location = new System.Drawing.Point(7, 137);
            this.lbCooper.Name = "lbCooper";
            this.lbCooper.Size = new System.Drawing.Size(69, 20);
            this.lbCooper.Text = "Cooper";
            // 
            // cbForest
            // 
            this.cbForest.Location = new System.Drawing.Point(104, 192);
            this.cbForest.Name = "cbForest";
            this.cbForest.Size = new System.Drawing.Size(106, 22);
            this.cbForest.TabIndex = 1080;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 195);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(69, 20);
            this.label8.Text = "Forest";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 280);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(69, 20);
            this.label7.Text = "Year";
            // 
            // lbOakType
            // 
            this.lbOakType.Location = new System.Drawing.Point(7, 163);
            this.lbOakType.Name = "lbOakType";
            this.lbOakType.Size = new System.Drawing.Size(69, 20);
            this.lbOakType.Text = "Oak type";
            // 
            // cbOakType
            // 
            this.cbOakType.Location = new System.Drawing.Point(104, 163);
            this.cbOakType.Name = "cbOakType";
            this.cbOakType.Size = new System.Drawing.Size(106, 22);
            this.cbOakType.TabIndex = 1070;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 223);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 20);
            this.label1.Text = "Toast";
            // 
            // tbToast
            // 
            this.tbToast.Location = new System.Drawing.Point(104, 220);
            this.tbToast.Name = "tbToast";
            this.tbToast.Size = new System.Drawing.Size(106, 21);
            this.tbToast.TabIndex = 1090;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 250);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(69, 20);
            this.label9.Text = "Grain";
            // 
            // tbGrain
            // 
            this.tbGrain.Location = new System.Drawing.Point(104, 249);
            this.tbGrain.Name = "tbGrain";
            this.tbGrain.Size = new System.Drawing.Size(106, 21);
            this.tbGrain.TabIndex = 1100;
            // 
            // lbBuilding
            // 
            this.lbBuilding.Location = new System.Drawing.Point(7, 110);
            this.lbBuilding.Name = "lbBuilding";
            this.lbBuilding.Size = new System.Drawing.Size(69, 20);
            this.lbBuilding.Text = "Building*";
            // 
            // cbBuilding
            // 
            this.cbBuilding.Location = new System.Drawing.Point(104, 106);
            this.cbBuilding.Name = "cbBuilding";
            this.cbBuilding.Size = new System.Drawing.Size(106, 22);
            this.cbBuilding.TabIndex = 1050;
            // 
            // tbCapacity
            // 
            this.tbCapacity.Location = new System.Drawing.Point(104, 80);
            this.tbCapacity.Name = "tbCapacity";
            this.tbCapacity.Size = new System.Drawing.Size(54, 20);
            this.tbCapacity.TabIndex = 1040;
            // 
            // tbYear
            // 
            this.tbYear.Location = new System.Drawing.Point(104, 276);
            this.tbYear.Name = "tbYear";
            this.tbYear.Size = new System.Drawing.Size(106, 21);
            this.tbYear.TabIndex = 1100;
            // 
            // BarrelProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.cbBuilding);
            this.Controls.Add(this.lbBuilding);
            this.Controls.Add(this.tbYear);
            this.Controls.Add(this.tbGrain);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.tbToast);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbOakType);
            this.Controls.Add(this.lbOakType);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cbCooper);
            this.Controls.Add(this.lbCooper);
            this.Controls.Add(this.cbForest);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.cbSanDate);
            this.Controls.Add(this.dtSanDate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.cbOwner);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.tbCapacity);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbState);
            this.Controls.Add(this.tbAssetId);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.tbCode);
            this.Controls.Add(this.label2);
            this.Name = "BarrelProperties";
            this.Size = new System.Drawing.Size(223, 366);
            this.ResumeLayout(false);

        }

        public BarrelProperties()
        {
            InitializeComponent();
        }

        public void initialise(MobileInterface mi, ixlalio.BarrelDTO barrel)
        {
            this.mi = mi;
            this.barrel = barrel;
            // Defaults for a barrel with no year or sanitation date; copyDTOToUI overwrites them
            // when the DTO carries values.
            tbYear.Text = DateTime.Now.Year.ToString();
            dtSanDate.Value = DateTime.Now;

            // The matching loops in copyDTOToUI only find items once these DataSource lists are
            // bound.
            connectDataSources();
            copyDTOToUI(barrel);
        }

        protected void connectDataSources()
        {
            // Each list is bound only when present, so a missing list leaves its combo box empty
            // and the later selection for it finds nothing.
            ixlalio.BarrelAttribDTO dto = AttributeManager.GetInstance(mi).GetBarrelAttrib();
            if (dto.forests != null)
            {
                cbForest.DataSource = dto.forests;
                cbForest.DisplayMember = "name";
            }
            if (dto.owners != null)
            {
                cbOwner.DataSource = dto.owners;
                // Owners are shown by code, while forests, coopers and buildings show their name.
                cbOwner.DisplayMember = "code";
            }
            if (dto.states != null)
            {
                cbState.DataSource = dto.states;
                // Preselects the second state as the default; copyDTOToUI replaces it when the
                // barrel has a state. States and oak types get no DisplayMember, and copyUIToDTO
                // reads them back as plain strings.
                cbState.SelectedIndex = 1;
            }
            if (dto.coopers != null)
            {
                cbCooper.DataSource = dto.coopers;
                cbCooper.DisplayMember = "name";
            }
            if (dto.oakTypes != null)
            {
                cbOakType.DataSource = dto.oakTypes;
            }
            if (dto.buildings != null)
            {
                cbBuilding.DataSource = dto.buildings;
                cbBuilding.DisplayMember = "name";
            }
        }
        protected void copyDTOToUI(ixlalio.BarrelDTO dto)
        {
            tbCode.Text = dto.name;
            tbAssetId.Text = dto.assetId;
            // A capacity of zero or less leaves the box blank instead of showing 0.
            if (dto.capacity > 0d)
            {
                tbCapacity.Text = dto.capacity.ToString();
            }
            if (dto.year != null)
            {
                tbYear.Text = dto.year.ToString();
            }
            // A stored date ticks San. Date. Without one, the picker is disabled to match the
            // unticked box, and copyUIToDTO then skips the date.
            if (dto.lastSanitation != null)
            {
                dtSanDate.Value = StringUtil.getDate(dto.lastSanitation);
                cbSanDate.Checked = true;
            }
            else
            {
                dtSanDate.Enabled = false;
            }

            if (dto.owner != null)
            {
                // Matches by id, because the DTO's owner is a different object from the bound
                // entries. If several entries share the id, the last one stays selected; with no
                // match, the earlier selection stays.
                foreach (Object o in this.cbOwner.Items)
                {
                    ixlalio.CodedDTO cdto = (ixlalio.CodedDTO) o;
                    if (dto.owner.id == cdto.id)
                    {
                        this.cbOwner.SelectedItem = o;
                    }
                }
            }
            if (dto.forest != null)
            {
                foreach (Object o in this.cbForest.Items)
                {
                    ixlalio.CodedDTO cdto = (ixlalio.CodedDTO)o;
                    if (dto.forest.id == cdto.id)
                    {
                        this.cbForest.SelectedItem = o;
                    }
                }
            }
            if (dto.cooper != null)
            {
                foreach (Object o in this.cbCooper.Items)
                {
                    ixlalio.CodedDTO cdto = (ixlalio.CodedDTO)o;
                    if (dto.cooper.id == cdto.id)
                    {
                        this.cbCooper.SelectedItem = o;
                    }
                }
            }

            if (dto.building != null)
            {
                foreach (Object o in this.cbBuilding.Items)
                {
                    // Buildings are cast to BaseDTO, which is the type of the DTO's building
                    // field.
                    ixlalio.BaseDTO b = (ixlalio.BaseDTO)o;
                    if (dto.building.id == b.id)
                    {
                        this.cbBuilding.SelectedItem = o;
                    }
                }
            }
            if (dto.sanitationState != null)
            {
                cbState.SelectedItem = dto.sanitationState;
            }
            if (dto.oakType != null)
            {
                cbOakType.SelectedItem = dto.oakType;
            }
            tbToast.Text = dto.toast;
            tbGrain.Text = dto.grain;
        }

        protected void copyUIToDTO(ixlalio.BarrelDTO dto)
        {
            // An empty combo box gives a null SelectedItem, which clears that reference in the
            // DTO.
            dto.owner = (ixlalio.CodedDTO) cbOwner.SelectedItem;
            dto.forest = (ixlalio.CodedDTO)cbForest.SelectedItem;
            dto.cooper = (ixlalio.CodedDTO)cbCooper.SelectedItem;
            dto.building = (ixlalio.BaseDTO)cbBuilding.SelectedItem;
            dto.sanitationState = (String)cbState.SelectedItem;
            dto.assetId = tbAssetId.Text;
            // A blank year clears yearSpecified and leaves dto.year unchanged. A non-integer such
            // as "20x4" is rethrown as an Exception with a readable message.
            if (!String.IsNullOrEmpty(tbYear.Text))
            {
                try
                {
                    dto.year = int.Parse(tbYear.Text);
                    dto.yearSpecified = true;
                }
                catch (Exception) { throw new Exception("Barrel year must be an integer value"); }
            } else {
                dto.yearSpecified = false;
            }
            
            // When ticked, the date is written in the StringUtil.DATE_PORTABLE format, the same
            // string copyDTOToUI reads back through StringUtil.getDate; when unticked,
            // lastSanitation is not touched.
            if (cbSanDate.Checked)
            {
                dto.lastSanitation = dtSanDate.Value.ToString(StringUtil.DATE_PORTABLE);
            }
            dto.name = tbCode.Text;
            // A blank capacity keeps the DTO's previous value; otherwise NumericTextBox supplies
            // the parsed number.
            if (tbCapacity.Text != null && tbCapacity.Text.Length > 0)
                dto.capacity = tbCapacity.DoubleValue;
            dto.oakType = (String)cbOakType.SelectedItem;
            dto.toast = tbToast.Text;
            dto.grain = tbGrain.Text;
        }
        /// <summary>
        /// Needs initialise to have run, since it writes into the stored barrel.
        /// </summary>
        public void update()
        {
            copyUIToDTO(barrel);
        }

        /// <summary>
        /// Called after initialise, this replaces the name that was copied from the DTO.
        /// </summary>
        public void setCodeEnabled(bool b, String text)
        {
            tbCode.Enabled = b;
            tbCode.Text = text;
        }


        #region Event Handling

        /// <summary>
        /// Keeps the date picker editable only while San. Date is ticked.
        /// </summary>
        private void cbSanDate_Click( object sender, EventArgs e )
        {
            this.dtSanDate.Enabled = this.cbSanDate.Checked;
        }

        #endregion
    }
}
