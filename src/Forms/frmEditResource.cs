/*
 * A modal dialog that edits the Resource object passed to its constructor, working on that object
 * directly. On Load it fills the two category combo boxes from enum names and copies the
 * resource's fields into the controls. The PK3 check box and the two radio buttons decide which
 * combo box is enabled. Ok checks the inputs, writes them back into the same Resource and closes
 * with DialogResult.OK. Cancel closes without changing the resource, so after ShowDialog returns
 * the caller reads any result from its own object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DEPOT.Classes;
using static DEPOT.Classes.EnumTypes;
using UsefulTools.PathTools;

namespace DEPOT.Forms
{
	public class frmEditResource : System.Windows.Forms.Form
	{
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
		
		/// <summary>
		/// The resource being edited. It is set in the constructor, read in Load and written only
		/// by cmdOk_Click once every check has passed. Load reads it without a null check, so it
		/// must not be null.
		/// </summary>
		private Resource myResource;
		private System.Windows.Forms.Label lblResName;
		private System.Windows.Forms.TextBox txtResName;
		private System.Windows.Forms.GroupBox fraDescription;
		private System.Windows.Forms.TextBox txtDescription;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Keeps a reference to the caller's Resource rather than a copy. The controls are filled
		/// later, in frmEditResource_Load, not here.
		/// </summary>
		public frmEditResource(Resource editRes)
		{
			InitializeComponent();
			myResource = editRes;
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.fraFileInfo = new System.Windows.Forms.GroupBox();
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
			this.fraFileInfo.Controls.Add(this.txtResName);
			this.fraFileInfo.Controls.Add(this.lblResName);
			this.fraFileInfo.Controls.Add(this.cmdBrowse);
			this.fraFileInfo.Controls.Add(this.txtPath);
			this.fraFileInfo.Controls.Add(this.lblPathAndFilename);
			this.fraFileInfo.Location = new System.Drawing.Point(8, 8);
			this.fraFileInfo.Name = "fraFileInfo";
			this.fraFileInfo.Size = new System.Drawing.Size(536, 96);
			this.fraFileInfo.TabIndex = 0;
			this.fraFileInfo.TabStop = false;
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
			this.cmdCancel.Location = new System.Drawing.Point(520, 288);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 10;
			this.cmdCancel.Text = "Cancel";
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(432, 288);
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
			this.fraPk3.Location = new System.Drawing.Point(8, 152);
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
			this.fraDescription.Location = new System.Drawing.Point(272, 112);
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
			// frmEditResource
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(602, 319);
			this.ControlBox = false;
			this.Controls.Add(this.fraDescription);
			this.Controls.Add(this.fraPk3);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.fraFileInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmEditResource";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edit A Resource";
			this.Load += new System.EventHandler(this.frmEditResource_Load);
			this.fraFileInfo.ResumeLayout(false);
			this.fraPk3.ResumeLayout(false);
			this.fraDescription.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Leaves myResource untouched, so a cancelled edit changes nothing in the caller's object.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Opens in the application's startup folder on every click. Only an OK result replaces the
		/// path text, and the resource name is never taken from the chosen file.
		/// </summary>
		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			browseDialog.InitialDirectory = Application.StartupPath;
			if (browseDialog.ShowDialog(this) == DialogResult.OK)
				txtPath.Text = browseDialog.FileName;
		}

		/// <summary>
		/// Checks run in order: path, name, description, then the category. Each text must be
		/// non-empty, and whitespace counts as filled. After any failed check a message is shown
		/// and the dialog stays open with the resource unchanged.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			if (txtPath.Text == "")
				MessageBox.Show("You must enter a valid path and filename for the resource!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (txtResName.Text == "")
				MessageBox.Show("You must enter a name to call this resource!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else if (txtDescription.Text == "")
				MessageBox.Show("You must enter a description for this resource!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
			{
				if (chkInPk3.Checked == true)
				{
					if (radData.Checked == true)
					{
						// SelectedItem is null until an item is chosen from the list. Only the
						// combo box that matches the checked radio button is validated.
						if (cmbData.SelectedItem == null || cmbData.SelectedItem.ToString() == "")
						{
							MessageBox.Show("You must specify where in the /Data section of the PK3\nyou want this resource to go!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
					else
					{
						if (cmbDefs.SelectedItem == null || cmbDefs.SelectedItem.ToString() == "")
						{
							MessageBox.Show("You must specify where in the /Defs section of the PK3\nyou want this resource to go!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Error);
							return;
						}
					}
				}
				//Start
				myResource.Path = PathTool.GetPathFromString(txtPath.Text);
				myResource.Filename = PathTool.GetFilenameFromString(txtPath.Text);
				myResource.Name = txtResName.Text;
				myResource.Description = txtDescription.Text;
				if (chkInPk3.Checked == true)
				{
					myResource.GoesInPK3 = true;
					if (radData.Checked == true)
					{
						// Only one category field keeps a real value, and the other is reset to
						// NONE. Load relies on this: VFSDefType == NONE is what makes it show the
						// Data radio button.
						myResource.VFSDefType = VFSDefTypes.NONE;
						// The case labels must match the enum ToString names that Load added to
						// the list, for example "Flats" gives VFSDataTypes.Flats. A name with no
						// matching case leaves VFSDataType as NONE, because it was not set above.
						switch (cmbData.SelectedItem.ToString())
						{
							case "DetailTextures":
								myResource.VFSDataType = VFSDataTypes.DetailTextures;
								break;
							case "Flats":
								myResource.VFSDataType = VFSDataTypes.Flats;
								break;
							case "Fonts":
								myResource.VFSDataType = VFSDataTypes.Fonts;
								break;
							case "KeyMaps":
								myResource.VFSDataType = VFSDataTypes.KeyMaps;
								break;
							case "LightMaps":
								myResource.VFSDataType = VFSDataTypes.LightMaps; 
								break;
							case "Masks":
								myResource.VFSDataType = VFSDataTypes.Masks; 
								break;
							case "Models":
								myResource.VFSDataType = VFSDataTypes.Models; 
								break;
							case "Music":
								myResource.VFSDataType = VFSDataTypes.Music; 
								break;
							case "Patches":
								myResource.VFSDataType = VFSDataTypes.Patches; 
								break;
							case "Root":
								myResource.VFSDataType = VFSDataTypes.Root; 
								break;
							case "Textures":
								myResource.VFSDataType = VFSDataTypes.Textures; 
								break;
						}
					}
					else
					{
						// Clearing the data type marks this resource as a Defs entry.
						myResource.VFSDataType = VFSDataTypes.NONE;
						switch (cmbDefs.SelectedItem.ToString())
						{
							case "Actors":
								myResource.VFSDefType = VFSDefTypes.Actors; 
								break;
							case "Decor":
								myResource.VFSDefType = VFSDefTypes.Decor; 
								break;
							case "HUD":
								myResource.VFSDefType = VFSDefTypes.HUD; 
								break;
							case "Items":
								myResource.VFSDefType = VFSDefTypes.Items; 
								break;
							case "Models":
								myResource.VFSDefType = VFSDefTypes.Models; 
								break;
							case "Other":
								myResource.VFSDefType = VFSDefTypes.Other; 
								break;
						}
					}
				}
				else
					myResource.GoesInPK3 = false;
				//END
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
				this.Close();
			}
		}

		/// <summary>
		/// Unchecking disables all four category controls but keeps their selections. Checking
		/// enables both radio buttons and only the combo box that matches radData.
		/// </summary>
		private void chkInPk3_CheckedChanged(object sender, System.EventArgs e)
		{
			if (chkInPk3.Checked == false)
			{
				radDefs.Enabled = false;
				radData.Enabled = false;
				cmbDefs.Enabled = false;
				cmbData.Enabled = false;
			}
			else
			{
				radDefs.Enabled = true;
				radData.Enabled = true;
				if (radData.Checked == true)
				{
					cmbDefs.Enabled = false;
					cmbData.Enabled = true;
				}
				else
				{
					cmbDefs.Enabled = true;
					cmbData.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Items are added in a fixed order, and the SelectedIndex values below depend on that
		/// order. For example, Models is index 6 in cmbData but index 4 in cmbDefs. Adding or
		/// reordering items means changing both switches.
		/// </summary>
		private void frmEditResource_Load(object sender, System.EventArgs e)
		{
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

			txtDescription.Text = myResource.Description;
			txtPath.Text = myResource.FullPath;
			txtResName.Text = myResource.Name;
			// Setting the check box and radio buttons fires their CheckedChanged handlers, which
			// enable the matching controls. Setting Checked to false when it is already false
			// raises no event, so the controls stay disabled as the designer left them.
			if (myResource.GoesInPK3 == true)
			{
				chkInPk3.Checked = true;
				// A NONE def type selects the Data side. If VFSDataType is also NONE, no switch
				// case matches and cmbData stays with nothing selected.
				if (myResource.VFSDefType == VFSDefTypes.NONE)
				{
					radDefs.Checked = false;
					radData.Checked = true;
					switch (myResource.VFSDataType)
					{
						case VFSDataTypes.DetailTextures:
							cmbData.SelectedIndex = 0;
							break;
						case VFSDataTypes.Flats:
							cmbData.SelectedIndex = 1;
							break;
						case VFSDataTypes.Fonts:
							cmbData.SelectedIndex = 2;
							break; 
						case VFSDataTypes.KeyMaps:
							cmbData.SelectedIndex = 3;
							break; 
						case VFSDataTypes.LightMaps:
							cmbData.SelectedIndex = 4;
							break;
						case VFSDataTypes.Masks:
							cmbData.SelectedIndex = 5;
							break;
						case VFSDataTypes.Models:
							cmbData.SelectedIndex = 6;
							break;
						case VFSDataTypes.Music:
							cmbData.SelectedIndex = 7;
							break;
						case VFSDataTypes.Patches:
							cmbData.SelectedIndex = 8;
							break;
						case VFSDataTypes.Root:
							cmbData.SelectedIndex = 9;
							break;
						case VFSDataTypes.Textures:
							cmbData.SelectedIndex = 10;
							break;
					}
				}
				else
				{
					radData.Checked = false;
					radDefs.Checked = true;
					switch (myResource.VFSDefType)
					{
						case VFSDefTypes.Actors:
							cmbDefs.SelectedIndex = 0;
							break;
						case VFSDefTypes.Decor:
							cmbDefs.SelectedIndex = 1;
							break;
						case VFSDefTypes.HUD:
							cmbDefs.SelectedIndex = 2;
							break;
						case VFSDefTypes.Items:
							cmbDefs.SelectedIndex = 3;
							break;
						case VFSDefTypes.Models:
							cmbDefs.SelectedIndex = 4;
							break;
						case VFSDefTypes.Other:
							cmbDefs.SelectedIndex = 5;
							break;
					}
				}
			}
			else
				chkInPk3.Checked = false;

		}

		/// <summary>
		/// Both radio handlers test radData, so either event enables the same combo box for a given
		/// state.
		/// </summary>
		private void radData_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radData.Checked == true)
			{
				cmbDefs.Enabled = false;
				cmbData.Enabled = true;
			}
			else
			{
				cmbDefs.Enabled = true;
				cmbData.Enabled = false;
			}
		}

		/// <summary>
		/// This uses radData rather than radDefs, so its result always agrees with
		/// radData_CheckedChanged.
		/// </summary>
		private void radDefs_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radData.Checked == true)
			{
				cmbDefs.Enabled = false;
				cmbData.Enabled = true;
			}
			else
			{
				cmbDefs.Enabled = true;
				cmbData.Enabled = false;
			}
		}

	}
}
