/*
 * A modal dialog that collects one new resource for a named group and hands it back to the caller.
 * The constructor stores the group title. The Load handler fills the two PK3 folder lists from the
 * enum names and creates the Resource subclass that matches the title. The checkbox and radio
 * handlers keep only the relevant PK3 list enabled. The Ok handler validates the input, copies it
 * into that resource object, sets DialogResult.OK and closes, after which the caller reads
 * NewResource.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DEPOT.Classes;
using static DEPOT.Classes.EnumTypes;
using UsefulTools.PathTools;

namespace DEPOT.Forms {
    /// <summary>
    /// Summary description for frmAddResource.
    /// </summary>
    public class frmAddResource : System.Windows.Forms.Form {
        private System.Windows.Forms.GroupBox fraFileInfo;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.OpenFileDialog browseDialog;
        private System.Windows.Forms.Label lblPathAndFilename;
        private System.Windows.Forms.TextBox txtPath;
        private System.Windows.Forms.GroupBox fraPk3;
        private System.Windows.Forms.CheckBox chkInPk3;
        private System.Windows.Forms.RadioButton radData;
        private System.Windows.Forms.RadioButton radDefs;
        private System.Windows.Forms.ComboBox cmbData;
        private System.Windows.Forms.ComboBox cmbDefs;
        private System.Windows.Forms.Label lblResName;
        private System.Windows.Forms.TextBox txtResName;
        private System.Windows.Forms.GroupBox fraDescription;
        private System.Windows.Forms.Label lblResType;
        private System.Windows.Forms.TextBox txtDescription;
        /// <summary>
        /// Stays null until the Load handler runs, so NewResource returns null if read before the
        /// form is shown. After Load it holds the object that cmdOk_Click fills in.
        /// </summary>
        private Resource myResource;
        /// <summary>
        /// Group title from the constructor. It sets the caption, the type label, which subclass
        /// Load creates and which ResourceTypes value Ok assigns, so it must be one of the five
        /// titles matched in those switches.
        /// </summary>
        private string myResTitle;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only the caption is set here, because the combo lists and the resource object are built
        /// later in the Load handler.
        /// </summary>
        public frmAddResource(string newResTitle) {
            InitializeComponent();
            myResTitle = newResTitle;
            this.Text = "Add new resource into the " + myResTitle + " group";
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Designer components are released only on an explicit Dispose (disposing true), not
            // from the finalizer path.
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.fraFileInfo = new System.Windows.Forms.GroupBox();
            this.lblResType = new System.Windows.Forms.Label();
            this.txtResName = new System.Windows.Forms.TextBox();
            this.lblResName = new System.Windows.Forms.Label();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.txtPath = new System.Windows.Forms.TextBox();
            this.lblPathAndFilename = new System.Windows.Forms.Label();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.browseDialog = new System.Windows.Forms.OpenFileDialog();
            this.fraPk3 = new System.Windows.Forms.GroupBox();
            this.cmbDefs = new System.Windows.Forms.ComboBox();
            this.cmbData = new System.Windows.Forms.ComboBox();
            this.radDefs = new System.Windows.Forms.RadioButton();
            this.radData = new System.Windows.Forms.RadioButton();
            this.chkInPk3 = new System.Windows.Forms.CheckBox();
            this.fraDescription = new System.Windows.Forms.GroupBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.fraFileInfo.SuspendLayout();
            this.fraPk3.SuspendLayout();
            this.fraDescription.SuspendLayout();
            this.SuspendLayout();
            // 
            // fraFileInfo
            // 
            this.fraFileInfo.Controls.Add(this.lblResType);
            this.fraFileInfo.Controls.Add(this.txtResName);
            this.fraFileInfo.Controls.Add(this.lblResName);
            this.fraFileInfo.Controls.Add(this.cmdBrowse);
            this.fraFileInfo.Controls.Add(this.txtPath);
            this.fraFileInfo.Controls.Add(this.lblPathAndFilename);
            this.fraFileInfo.Location = new System.Drawing.Point(8, 8);
            this.fraFileInfo.Name = "fraFileInfo";
            this.fraFileInfo.Size = new System.Drawing.Size(536, 120);
            this.fraFileInfo.TabIndex = 0;
            this.fraFileInfo.TabStop = false;
            // 
            // lblResType
            // 
            this.lblResType.Location = new System.Drawing.Point(16, 88);
            this.lblResType.Name = "lblResType";
            this.lblResType.Size = new System.Drawing.Size(200, 16);
            this.lblResType.TabIndex = 5;
            this.lblResType.Text = "Resource Type:";
            // 
            // txtResName
            // 
            this.txtResName.Location = new System.Drawing.Point(120, 56);
            this.txtResName.Name = "txtResName";
            this.txtResName.Size = new System.Drawing.Size(280, 20);
            this.txtResName.TabIndex = 1;
            this.txtResName.Text = "";
            // 
            // lblResName
            // 
            this.lblResName.Location = new System.Drawing.Point(16, 56);
            this.lblResName.Name = "lblResName";
            this.lblResName.Size = new System.Drawing.Size(96, 16);
            this.lblResName.TabIndex = 3;
            this.lblResName.Text = "Resource Name:";
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(440, 56);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(80, 24);
            this.cmdBrowse.TabIndex = 2;
            this.cmdBrowse.Text = "Browse";
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // txtPath
            // 
            this.txtPath.Location = new System.Drawing.Point(120, 24);
            this.txtPath.Name = "txtPath";
            this.txtPath.Size = new System.Drawing.Size(400, 20);
            this.txtPath.TabIndex = 0;
            this.txtPath.Text = "";
            // 
            // lblPathAndFilename
            // 
            this.lblPathAndFilename.Location = new System.Drawing.Point(16, 24);
            this.lblPathAndFilename.Name = "lblPathAndFilename";
            this.lblPathAndFilename.Size = new System.Drawing.Size(104, 16);
            this.lblPathAndFilename.TabIndex = 0;
            this.lblPathAndFilename.Text = "Path and filename:";
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(520, 312);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TabIndex = 10;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(432, 312);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.TabIndex = 9;
            this.cmdOk.Text = "Ok";
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // browseDialog
            // 
            this.browseDialog.Filter = "All Files (*.*)|*.*";
            this.browseDialog.Title = "Browse for a new resource";
            // 
            // fraPk3
            // 
            this.fraPk3.Controls.Add(this.cmbDefs);
            this.fraPk3.Controls.Add(this.cmbData);
            this.fraPk3.Controls.Add(this.radDefs);
            this.fraPk3.Controls.Add(this.radData);
            this.fraPk3.Controls.Add(this.chkInPk3);
            this.fraPk3.Location = new System.Drawing.Point(8, 176);
            this.fraPk3.Name = "fraPk3";
            this.fraPk3.Size = new System.Drawing.Size(256, 128);
            this.fraPk3.TabIndex = 3;
            this.fraPk3.TabStop = false;
            this.fraPk3.Text = "PK3 Settings";
            // 
            // cmbDefs
            // 
            this.cmbDefs.Enabled = false;
            this.cmbDefs.Location = new System.Drawing.Point(120, 88);
            this.cmbDefs.Name = "cmbDefs";
            this.cmbDefs.Size = new System.Drawing.Size(121, 21);
            this.cmbDefs.TabIndex = 8;
            // 
            // cmbData
            // 
            this.cmbData.Enabled = false;
            this.cmbData.Location = new System.Drawing.Point(120, 56);
            this.cmbData.Name = "cmbData";
            this.cmbData.Size = new System.Drawing.Size(120, 21);
            this.cmbData.TabIndex = 6;
            // 
            // radDefs
            // 
            this.radDefs.Enabled = false;
            this.radDefs.Location = new System.Drawing.Point(16, 88);
            this.radDefs.Name = "radDefs";
            this.radDefs.TabIndex = 7;
            this.radDefs.Text = "Goes in /Defs";
            this.radDefs.CheckedChanged += new System.EventHandler(this.radDefs_CheckedChanged);
            // 
            // radData
            // 
            this.radData.Checked = true;
            this.radData.Enabled = false;
            this.radData.Location = new System.Drawing.Point(16, 56);
            this.radData.Name = "radData";
            this.radData.TabIndex = 5;
            this.radData.TabStop = true;
            this.radData.Text = "Goes in /Data";
            this.radData.CheckedChanged += new System.EventHandler(this.radData_CheckedChanged);
            // 
            // chkInPk3
            // 
            this.chkInPk3.Location = new System.Drawing.Point(8, 24);
            this.chkInPk3.Name = "chkInPk3";
            this.chkInPk3.TabIndex = 4;
            this.chkInPk3.Text = "Include in PK3";
            this.chkInPk3.CheckedChanged += new System.EventHandler(this.chkInPk3_CheckedChanged);
            // 
            // fraDescription
            // 
            this.fraDescription.Controls.Add(this.txtDescription);
            this.fraDescription.Location = new System.Drawing.Point(272, 136);
            this.fraDescription.Name = "fraDescription";
            this.fraDescription.Size = new System.Drawing.Size(320, 168);
            this.fraDescription.TabIndex = 4;
            this.fraDescription.TabStop = false;
            this.fraDescription.Text = "Resource Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(16, 24);
            this.txtDescription.MaxLength = 1024;
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(288, 128);
            this.txtDescription.TabIndex = 3;
            this.txtDescription.Text = "";
            // 
            // frmAddResource
            // 
            this.AcceptButton = this.cmdOk;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(602, 343);
            this.ControlBox = false;
            this.Controls.Add(this.fraDescription);
            this.Controls.Add(this.fraPk3);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.fraFileInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmAddResource";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add a new resource";
            this.Load += new System.EventHandler(this.frmAddResource_Load);
            this.fraFileInfo.ResumeLayout(false);
            this.fraPk3.ResumeLayout(false);
            this.fraDescription.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// The designer already gives cmdCancel DialogResult.Cancel and makes it the form's
        /// CancelButton, so Escape closes the dialog the same way.
        /// </summary>
        private void cmdCancel_Click(object sender, System.EventArgs e) {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void cmdBrowse_Click(object sender, System.EventArgs e) {
            // The file dialog reopens at the application folder each time rather than at the last
            // folder browsed.
            browseDialog.InitialDirectory = Application.StartupPath;
            if (browseDialog.ShowDialog(this) == DialogResult.OK) {
                txtPath.Text = browseDialog.FileName;
            }
        }

        /// <summary>
        /// Validation shows the first failing check and returns with the form still open; only a
        /// fully valid entry sets DialogResult.OK.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e) {
            // Only an empty string is rejected; whitespace or a path that does not exist passes
            // this check.
            if (txtPath.Text == "") {
                MessageBox.Show("You must enter a valid path and filename for the resource!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtResName.Text == "") {
                MessageBox.Show("You must enter a name to call this resource!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (txtDescription.Text == "") {
                MessageBox.Show("You must enter a description for this resource!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The folder choice is checked only when the resource goes into the PK3, and only for
            // whichever list the Data/Defs radio buttons select.
            if (chkInPk3.Checked) {
                if (radData.Checked) {
                    if (cmbData.SelectedItem == null || cmbData.SelectedItem.ToString() == "") {
                        MessageBox.Show("You must specify where in the /Data section of the PK3\nyou want this resource to go!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                } else {
                    if (cmbDefs.SelectedItem == null || cmbDefs.SelectedItem.ToString() == "") {
                        MessageBox.Show("You must specify where in the /Defs section of the PK3\nyou want this resource to go!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // Path and Filename are both taken from the same text box string through PathTool.
            myResource.Path = PathTool.GetPathFromString(txtPath.Text);
            myResource.Filename = PathTool.GetFilenameFromString(txtPath.Text);
            myResource.Name = txtResName.Text;
            myResource.Description = txtDescription.Text;

            // A resource that goes into the PK3 gets exactly one of VFSDataType or VFSDefType set
            // here, depending on the radio button; the other is left untouched.
            if (chkInPk3.Checked) {
                myResource.GoesInPK3 = true;
                if (radData.Checked) {
                    // The case labels must match the enum names that Load put into cmbData. For
                    // example, picking "LightMaps" gives VFSDataTypes.LightMaps. Text with no
                    // matching case leaves VFSDataType unchanged.
                    switch (cmbData.SelectedItem.ToString()) {
                        case "DetailTextures" :
                            myResource.VFSDataType = VFSDataTypes.DetailTextures;
                            break;
                        case "Flats" :
                            myResource.VFSDataType = VFSDataTypes.Flats;
                            break;
                        case "Fonts" :
                            myResource.VFSDataType = VFSDataTypes.Fonts;
                            break;
                        case "KeyMaps" :
                            myResource.VFSDataType = VFSDataTypes.KeyMaps;
                            break;
                        case "LightMaps" :
                            myResource.VFSDataType = VFSDataTypes.LightMaps;
                            break;
                        case "Masks" :
                            myResource.VFSDataType = VFSDataTypes.Masks;
                            break;
                        case "Models" :
                            myResource.VFSDataType = VFSDataTypes.Models;
                            break;
                        case "Music" :
                            myResource.VFSDataType = VFSDataTypes.Music;
                            break;
                        case "Patches" :
                            myResource.VFSDataType = VFSDataTypes.Patches;
                            break;
                        case "Root" :
                            myResource.VFSDataType = VFSDataTypes.Root;
                            break;
                        case "Textures" :
                            myResource.VFSDataType = VFSDataTypes.Textures;
                            break;
                    }
                } else {
                    // Same name-to-enum mapping for the /Defs list. For example, "HUD" gives
                    // VFSDefTypes.HUD.
                    switch (cmbDefs.SelectedItem.ToString()) {
                        case "Actors" :
                            myResource.VFSDefType = VFSDefTypes.Actors;
                            break;
                        case "Decor" :
                            myResource.VFSDefType = VFSDefTypes.Decor;
                            break;
                        case "HUD" :
                            myResource.VFSDefType = VFSDefTypes.HUD;
                            break;
                        case "Items" :
                            myResource.VFSDefType = VFSDefTypes.Items;
                            break;
                        case "Models" :
                            myResource.VFSDefType = VFSDefTypes.Models;
                            break;
                        case "Other" :
                            myResource.VFSDefType = VFSDefTypes.Other;
                            break;
                    }
                }
            } else {
                myResource.GoesInPK3 = false;
            }
            // The title strings here must match those in the Load switch so that Type agrees with
            // the subclass already created.
            switch (myResTitle) {
                case "Level Resources" :
                    myResource.Type = DEPOT.Classes.EnumTypes.ResourceTypes.Res_Level;
                    break;
                case "Music Resources" :
                    myResource.Type = DEPOT.Classes.EnumTypes.ResourceTypes.Res_Music;
                    break;
                case "Sound Resources" :
                    myResource.Type = DEPOT.Classes.EnumTypes.ResourceTypes.Res_Sound;
                    break;
                case "Graphics Resources" :
                    myResource.Type = DEPOT.Classes.EnumTypes.ResourceTypes.Res_Graphics;
                    break;
                case "Script Resources" :
                    myResource.Type = DEPOT.Classes.EnumTypes.ResourceTypes.Res_Script;
                    break;
                // A title outside the five listed shows an error and calls Application.Exit,
                // leaving Type unassigned.
                default:
                    MessageBox.Show("DEPOT has encountered a serious error and will now exit!\nYou should never see this!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Application.Exit();
                    break;
            }
            // Setting DialogResult before Close lets the caller's ShowDialog return OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Unchecking disables all four PK3 controls. Checking re-enables both radio buttons but
        /// only the combo that matches the current radio choice.
        /// </summary>
        private void chkInPk3_CheckedChanged(object sender, System.EventArgs e) {
            if (!chkInPk3.Checked) {
                radDefs.Enabled = false;
                radData.Enabled = false;
                cmbDefs.Enabled = false;
                cmbData.Enabled = false;
            }
            else {
                radDefs.Enabled = true;
                radData.Enabled = true;
                // radData starts checked in the designer, so the first time the box is ticked only
                // cmbData is enabled.
                if (radData.Checked) {
                    cmbDefs.Enabled = false;
                    cmbData.Enabled = true;
                } else {
                    cmbDefs.Enabled = true;
                    cmbData.Enabled = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// The combo entries come from the enum values' ToString, which gives their names. The Ok
        /// switches compare against those same names, so renaming an enum member breaks the
        /// mapping.
        /// </summary>
        private void frmAddResource_Load(object sender, System.EventArgs e) {
            cmbDefs.Items.Add(VFSDefTypes.Actors.ToString());
            cmbDefs.Items.Add(VFSDefTypes.Decor.ToString());
            cmbDefs.Items.Add(VFSDefTypes.HUD.ToString());
            cmbDefs.Items.Add(VFSDefTypes.Items.ToString());
            cmbDefs.Items.Add(VFSDefTypes.Models.ToString());
            cmbDefs.Items.Add(VFSDefTypes.Other.ToString());

            cmbData.Items.Add(VFSDataTypes.DetailTextures.ToString());
            cmbData.Items.Add(VFSDataTypes.Flats.ToString());
            cmbData.Items.Add(VFSDataTypes.Fonts.ToString());
            cmbData.Items.Add(VFSDataTypes.KeyMaps.ToString());
            cmbData.Items.Add(VFSDataTypes.LightMaps.ToString());
            cmbData.Items.Add(VFSDataTypes.Masks.ToString());
            cmbData.Items.Add(VFSDataTypes.Models.ToString());
            cmbData.Items.Add(VFSDataTypes.Music.ToString());
            cmbData.Items.Add(VFSDataTypes.Patches.ToString());
            cmbData.Items.Add(VFSDataTypes.Root.ToString());
            cmbData.Items.Add(VFSDataTypes.Textures.ToString());

            // This overwrites the designer's plain "Resource Type:" text with the group title.
            lblResType.Text = "Resource Type: " + myResTitle;

            // The subclass created here fixes the runtime type of NewResource. For example, "Sound
            // Resources" yields a SoundResource.
            switch (myResTitle) {
                case "Music Resources" :
                    myResource = new MusicResource();
                    break;
                case "Level Resources" :
                    myResource = new LevelResource();
                    break;
                case "Sound Resources" :
                    myResource = new SoundResource();
                    break;
                case "Graphics Resources" :
                    myResource = new GraphicsResource();
                    break;
                case "Script Resources" :
                    myResource = new ScriptResource();
                    break;
                // Unknown titles still get a base Resource, so myResource is never null once Load
                // has run.
                default:
                    myResource = new Resource();
                    break;
            }
        }

        /// <summary>
        /// Switching radio buttons raises CheckedChanged on both buttons; each handler reads
        /// radData.Checked, so both produce the same enable state.
        /// </summary>
        private void radData_CheckedChanged(object sender, System.EventArgs e) {
            if (radData.Checked) {
                cmbDefs.Enabled = false;
                cmbData.Enabled = true;
            } else {
                cmbDefs.Enabled = true;
                cmbData.Enabled = false;
            }
        }

        /// <summary>
        /// This handler mirrors radData_CheckedChanged by testing radData rather than radDefs, so
        /// either event gives a consistent result.
        /// </summary>
        private void radDefs_CheckedChanged(object sender, System.EventArgs e) {
            if (radData.Checked) {
                cmbDefs.Enabled = false;
                cmbData.Enabled = true;
            } else {
                cmbDefs.Enabled = true;
                cmbData.Enabled = false;
            }
        }

        /// <summary>
        /// The filled resource is meaningful only after the dialog returns DialogResult.OK; after
        /// Cancel it holds whatever Load created, unfilled.
        /// </summary>
        public Resource NewResource {
            get {
                return myResource;
            }
        }
    }
}
