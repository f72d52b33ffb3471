/*
 * Shows a dialog that asks for a project name and a game. The Load handler fills the game list
 * with six titles. The OK handler closes the form only once the name box has text and a game is
 * picked. ProjectName returns the box text, and GameType turns the chosen title back into an enum
 * value by exact string match, so the titles in the Load handler and the switch must stay
 * identical.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DEPOT.Forms
{
	/// <summary>
	/// Summary description for frmNewProject.
	/// </summary>
	public class frmNewProject : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblProjName;
		private System.Windows.Forms.TextBox txtProjName;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Label lblGame;
		private System.Windows.Forms.ComboBox cmbGame;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// A new instance of the new project form
		/// </summary>
		public frmNewProject()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Fills the name box with the given text so the dialog opens with a suggested name; a game
		/// must still be picked.
		/// </summary>
		public frmNewProject(string initalText)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			txtProjName.Text = initalText;
		}


		/// <summary>
		/// Name of the new project
		/// </summary>
		public string ProjectName
		{
			get { return txtProjName.Text; }
		}

		/// <summary>
		/// Game type of the new project
		/// </summary>
		public Classes.EnumTypes.GameType GameType
		{
			get 
			{ 
				// SelectedItem is null when nothing is picked, and calling ToString on it throws,
				// so cmdOk_Click checks for a selection before closing.
				switch(cmbGame.SelectedItem.ToString())
				{
					// Each case must match a title added in frmNewProject_Load character for
					// character; any mismatch falls to the default and throws.
					case "Doom/Ultimate Doom":
						return Classes.EnumTypes.GameType.Game_Doom1;
					case "Doom 2: Hell on Earth":
						return Classes.EnumTypes.GameType.Game_Doom2;
					case "Final Doom: The Plutonia Experiment":
						return Classes.EnumTypes.GameType.Game_Plutonia;
					case "Final Doom: Evilution":
						return Classes.EnumTypes.GameType.Game_TNT;
					case "Heretic":
						return Classes.EnumTypes.GameType.Game_Heretic;
					case "Hexen":
						return Classes.EnumTypes.GameType.Game_Hexen;
					default:
						throw new Exception("Trying to return an invalid game type from a form!  You should never see this!");
				}
				
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cmdOk = new System.Windows.Forms.Button();
			this.lblProjName = new System.Windows.Forms.Label();
			this.txtProjName = new System.Windows.Forms.TextBox();
			this.lblGame = new System.Windows.Forms.Label();
			this.cmbGame = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(232, 80);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "Ok";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// lblProjName
			// 
			this.lblProjName.Location = new System.Drawing.Point(8, 16);
			this.lblProjName.Name = "lblProjName";
			this.lblProjName.Size = new System.Drawing.Size(80, 16);
			this.lblProjName.TabIndex = 1;
			this.lblProjName.Text = "Project Name:";
			// 
			// txtProjName
			// 
			this.txtProjName.Location = new System.Drawing.Point(96, 16);
			this.txtProjName.MaxLength = 64;
			this.txtProjName.Name = "txtProjName";
			this.txtProjName.Size = new System.Drawing.Size(208, 20);
			this.txtProjName.TabIndex = 0;
			this.txtProjName.Text = "";
			// 
			// lblGame
			// 
			this.lblGame.Location = new System.Drawing.Point(8, 48);
			this.lblGame.Name = "lblGame";
			this.lblGame.Size = new System.Drawing.Size(72, 16);
			this.lblGame.TabIndex = 2;
			this.lblGame.Text = "GameType::";
			// 
			// cmbGame
			// 
			this.cmbGame.Location = new System.Drawing.Point(96, 48);
			this.cmbGame.Name = "cmbGame";
			this.cmbGame.Size = new System.Drawing.Size(208, 21);
			this.cmbGame.TabIndex = 3;
			// 
			// frmNewProject
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(314, 111);
			this.ControlBox = false;
			this.Controls.Add(this.cmbGame);
			this.Controls.Add(this.lblGame);
			this.Controls.Add(this.txtProjName);
			this.Controls.Add(this.lblProjName);
			this.Controls.Add(this.cmdOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewProject";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "New Project";
			this.Load += new System.EventHandler(this.frmNewProject_Load);
			this.ResumeLayout(false);

		}
		#endregion

		#region Private events

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// The name is checked before the game, so with both missing only the name message
			// shows and the form stays open.
			if(txtProjName.Text == "")
				MessageBox.Show("You must enter in a name for the project!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else if(cmbGame.SelectedItem == null || cmbGame.SelectedItem.ToString() == "")
				MessageBox.Show("You must select a game for the project!", "DEPOT", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
				Close();
		}

		private void frmNewProject_Load(object sender, System.EventArgs e)
		{
			// The order here sets the order shown in the list; the text is what GameType switches
			// on.
			cmbGame.Items.Add("Doom/Ultimate Doom");
			cmbGame.Items.Add("Doom 2: Hell on Earth");
			cmbGame.Items.Add("Final Doom: The Plutonia Experiment");
			cmbGame.Items.Add("Final Doom: Evilution");
			cmbGame.Items.Add("Heretic");
			cmbGame.Items.Add("Hexen");
		}

		#endregion
	}
}
