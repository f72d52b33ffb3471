/*
 * Edits the launch settings held in a LaunchPreferences object. For each of five resource kinds
 * (level, music, sound, graphics and script) it shows a program path and a command-line string.
 * The constructor fills the text boxes from the object, and the Ok handler writes every box back
 * into that same object before closing, so the caller reads the edits from the instance it passed
 * in. Cancel is wired as the dialog's cancel button and writes nothing back. The five Browse
 * buttons share one OpenFileDialog limited to .exe files and put the chosen path in the matching
 * program box.
 */
namespace DEPOT.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DEPOT.Classes;

	public class frmLaunchPreferences : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblScriptArgs;
		private System.Windows.Forms.Label lblGraphicsArgs;
		private System.Windows.Forms.Label lblSoundArgs;
		private System.Windows.Forms.Label lblMusicArgs;
		private System.Windows.Forms.TextBox txtScriptArgs;
		private System.Windows.Forms.Label lblScriptRes;
		private System.Windows.Forms.TextBox txtScript;
		private System.Windows.Forms.TextBox txtGraphicsArgs;
		private System.Windows.Forms.Label lblGraphicsRes;
		private System.Windows.Forms.TextBox txtGraphics;
		private System.Windows.Forms.TextBox txtSoundArgs;
		private System.Windows.Forms.Label lblSoundRes;
		private System.Windows.Forms.TextBox txtSound;
		private System.Windows.Forms.TextBox txtMusicArgs;
		private System.Windows.Forms.Label lblMusicRes;
		private System.Windows.Forms.TextBox txtMusic;
		private System.Windows.Forms.Label lblLevelArgs;
		private System.Windows.Forms.TextBox txtLevelArgs;
		private System.Windows.Forms.Label lblLevelRes;
		private System.Windows.Forms.TextBox txtLevel;
		private System.Windows.Forms.GroupBox fraTextBoxes;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.GroupBox fraInfo;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.Button cmdLevelBrowse;
		private System.Windows.Forms.Button cmdMusicBrowse;
		private System.Windows.Forms.Button cmdSoundBrowse;
		private System.Windows.Forms.Button cmdGraphicsBrowse;
		private System.Windows.Forms.Button cmdScriptBrowse;
		private System.Windows.Forms.OpenFileDialog browseDialog;
		/// <summary>
		/// This is the instance the caller passed to the constructor, held by reference. Within
		/// this form only cmdOk_Click assigns to its properties.
		/// </summary>
		private DEPOT.Classes.LaunchPreferences myPrefs;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must run first because it creates the text boxes that the following
		/// lines fill. prefs is dereferenced right away, so it must not be null.
		/// </summary>
		public frmLaunchPreferences(DEPOT.Classes.LaunchPreferences prefs)
		{
			InitializeComponent();

			this.txtGraphics.Text = prefs.GraphicsApp;
			this.txtLevel.Text = prefs.LevelApp;
			this.txtSound.Text = prefs.SoundApp;
			this.txtMusic.Text = prefs.MusicApp;
			this.txtScript.Text = prefs.ScriptApp;

			this.txtLevelArgs.Text = prefs.LevelCommand;
			this.txtMusicArgs.Text = prefs.MusicCommand;
			this.txtSoundArgs.Text = prefs.SoundCommand;
			this.txtGraphicsArgs.Text = prefs.GraphicsCommand;
			this.txtScriptArgs.Text = prefs.ScriptCommand;

			// The reference is kept so that cmdOk_Click can write into the caller's object.
			// Nothing in this form writes to it before Ok is clicked.
			this.myPrefs = prefs;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.fraTextBoxes = new System.Windows.Forms.GroupBox();
			this.lblScriptArgs = new System.Windows.Forms.Label();
			this.lblGraphicsArgs = new System.Windows.Forms.Label();
			this.lblSoundArgs = new System.Windows.Forms.Label();
			this.lblMusicArgs = new System.Windows.Forms.Label();
			this.txtScriptArgs = new System.Windows.Forms.TextBox();
			this.lblScriptRes = new System.Windows.Forms.Label();
			this.txtScript = new System.Windows.Forms.TextBox();
			this.txtGraphicsArgs = new System.Windows.Forms.TextBox();
			this.lblGraphicsRes = new System.Windows.Forms.Label();
			this.txtGraphics = new System.Windows.Forms.TextBox();
			this.txtSoundArgs = new System.Windows.Forms.TextBox();
			this.lblSoundRes = new System.Windows.Forms.Label();
			this.txtSound = new System.Windows.Forms.TextBox();
			this.txtMusicArgs = new System.Windows.Forms.TextBox();
			this.lblMusicRes = new System.Windows.Forms.Label();
			this.txtMusic = new System.Windows.Forms.TextBox();
			this.lblLevelArgs = new System.Windows.Forms.Label();
			this.txtLevelArgs = new System.Windows.Forms.TextBox();
			this.lblLevelRes = new System.Windows.Forms.Label();
			this.txtLevel = new System.Windows.Forms.TextBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.fraInfo = new System.Windows.Forms.GroupBox();
			this.lblInfo = new System.Windows.Forms.Label();
			this.cmdLevelBrowse = new System.Windows.Forms.Button();
			this.cmdMusicBrowse = new System.Windows.Forms.Button();
			this.cmdSoundBrowse = new System.Windows.Forms.Button();
			this.cmdGraphicsBrowse = new System.Windows.Forms.Button();
			this.cmdScriptBrowse = new System.Windows.Forms.Button();
			this.browseDialog = new System.Windows.Forms.OpenFileDialog();
			this.fraTextBoxes.SuspendLayout();
			this.fraInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// fraTextBoxes
			// 
			this.fraTextBoxes.Controls.Add(this.cmdScriptBrowse);
			this.fraTextBoxes.Controls.Add(this.cmdGraphicsBrowse);
			this.fraTextBoxes.Controls.Add(this.cmdSoundBrowse);
			this.fraTextBoxes.Controls.Add(this.cmdMusicBrowse);
			this.fraTextBoxes.Controls.Add(this.cmdLevelBrowse);
			this.fraTextBoxes.Controls.Add(this.lblScriptArgs);
			this.fraTextBoxes.Controls.Add(this.lblGraphicsArgs);
			this.fraTextBoxes.Controls.Add(this.lblSoundArgs);
			this.fraTextBoxes.Controls.Add(this.lblMusicArgs);
			this.fraTextBoxes.Controls.Add(this.txtScriptArgs);
			this.fraTextBoxes.Controls.Add(this.lblScriptRes);
			this.fraTextBoxes.Controls.Add(this.txtScript);
			this.fraTextBoxes.Controls.Add(this.txtGraphicsArgs);
			this.fraTextBoxes.Controls.Add(this.lblGraphicsRes);
			this.fraTextBoxes.Controls.Add(this.txtGraphics);
			this.fraTextBoxes.Controls.Add(this.txtSoundArgs);
			this.fraTextBoxes.Controls.Add(this.lblSoundRes);
			this.fraTextBoxes.Controls.Add(this.txtSound);
			this.fraTextBoxes.Controls.Add(this.txtMusicArgs);
			this.fraTextBoxes.Controls.Add(this.lblMusicRes);
			this.fraTextBoxes.Controls.Add(this.txtMusic);
			this.fraTextBoxes.Controls.Add(this.lblLevelArgs);
			this.fraTextBoxes.Controls.Add(this.txtLevelArgs);
			this.fraTextBoxes.Controls.Add(this.lblLevelRes);
			this.fraTextBoxes.Controls.Add(this.txtLevel);
			this.fraTextBoxes.Location = new System.Drawing.Point(8, 8);
			this.fraTextBoxes.Name = "fraTextBoxes";
			this.fraTextBoxes.Size = new System.Drawing.Size(552, 408);
			this.fraTextBoxes.TabIndex = 23;
			this.fraTextBoxes.TabStop = false;
			// 
			// lblScriptArgs
			// 
			this.lblScriptArgs.Location = new System.Drawing.Point(16, 376);
			this.lblScriptArgs.Name = "lblScriptArgs";
			this.lblScriptArgs.Size = new System.Drawing.Size(176, 16);
			this.lblScriptArgs.TabIndex = 42;
			this.lblScriptArgs.Text = "Script Application Command Line:";
			// 
			// lblGraphicsArgs
			// 
			this.lblGraphicsArgs.Location = new System.Drawing.Point(16, 296);
			this.lblGraphicsArgs.Name = "lblGraphicsArgs";
			this.lblGraphicsArgs.Size = new System.Drawing.Size(176, 16);
			this.lblGraphicsArgs.TabIndex = 41;
			this.lblGraphicsArgs.Text = "Graphics Application Command Line:";
			// 
			// lblSoundArgs
			// 
			this.lblSoundArgs.Location = new System.Drawing.Point(16, 216);
			this.lblSoundArgs.Name = "lblSoundArgs";
			this.lblSoundArgs.Size = new System.Drawing.Size(176, 16);
			this.lblSoundArgs.TabIndex = 40;
			this.lblSoundArgs.Text = "Sound Application Command Line:";
			// 
			// lblMusicArgs
			// 
			this.lblMusicArgs.Location = new System.Drawing.Point(16, 136);
			this.lblMusicArgs.Name = "lblMusicArgs";
			this.lblMusicArgs.Size = new System.Drawing.Size(176, 16);
			this.lblMusicArgs.TabIndex = 39;
			this.lblMusicArgs.Text = "Music Application Command Line:";
			// 
			// txtScriptArgs
			// 
			this.txtScriptArgs.Location = new System.Drawing.Point(192, 376);
			this.txtScriptArgs.Name = "txtScriptArgs";
			this.txtScriptArgs.Size = new System.Drawing.Size(256, 20);
			this.txtScriptArgs.TabIndex = 38;
			this.txtScriptArgs.Text = "";
			// 
			// lblScriptRes
			// 
			this.lblScriptRes.Location = new System.Drawing.Point(16, 344);
			this.lblScriptRes.Name = "lblScriptRes";
			this.lblScriptRes.Size = new System.Drawing.Size(104, 16);
			this.lblScriptRes.TabIndex = 37;
			this.lblScriptRes.Text = "Script Resources:";
			// 
			// txtScript
			// 
			this.txtScript.Location = new System.Drawing.Point(120, 344);
			this.txtScript.Name = "txtScript";
			this.txtScript.Size = new System.Drawing.Size(328, 20);
			this.txtScript.TabIndex = 36;
			this.txtScript.Text = "";
			// 
			// txtGraphicsArgs
			// 
			this.txtGraphicsArgs.Location = new System.Drawing.Point(192, 296);
			this.txtGraphicsArgs.Name = "txtGraphicsArgs";
			this.txtGraphicsArgs.Size = new System.Drawing.Size(256, 20);
			this.txtGraphicsArgs.TabIndex = 35;
			this.txtGraphicsArgs.Text = "";
			// 
			// lblGraphicsRes
			// 
			this.lblGraphicsRes.Location = new System.Drawing.Point(16, 264);
			this.lblGraphicsRes.Name = "lblGraphicsRes";
			this.lblGraphicsRes.Size = new System.Drawing.Size(112, 16);
			this.lblGraphicsRes.TabIndex = 34;
			this.lblGraphicsRes.Text = "Graphics Resources:";
			// 
			// txtGraphics
			// 
			this.txtGraphics.Location = new System.Drawing.Point(136, 264);
			this.txtGraphics.Name = "txtGraphics";
			this.txtGraphics.Size = new System.Drawing.Size(312, 20);
			this.txtGraphics.TabIndex = 33;
			this.txtGraphics.Text = "";
			// 
			// txtSoundArgs
			// 
			this.txtSoundArgs.Location = new System.Drawing.Point(192, 216);
			this.txtSoundArgs.Name = "txtSoundArgs";
			this.txtSoundArgs.Size = new System.Drawing.Size(256, 20);
			this.txtSoundArgs.TabIndex = 32;
			this.txtSoundArgs.Text = "";
			// 
			// lblSoundRes
			// 
			this.lblSoundRes.Location = new System.Drawing.Point(16, 184);
			this.lblSoundRes.Name = "lblSoundRes";
			this.lblSoundRes.Size = new System.Drawing.Size(104, 16);
			this.lblSoundRes.TabIndex = 31;
			this.lblSoundRes.Text = "Sound Resources:";
			// 
			// txtSound
			// 
			this.txtSound.Location = new System.Drawing.Point(120, 184);
			this.txtSound.Name = "txtSound";
			this.txtSound.Size = new System.Drawing.Size(328, 20);
			this.txtSound.TabIndex = 30;
			this.txtSound.Text = "";
			// 
			// txtMusicArgs
			// 
			this.txtMusicArgs.Location = new System.Drawing.Point(192, 136);
			this.txtMusicArgs.Name = "txtMusicArgs";
			this.txtMusicArgs.Size = new System.Drawing.Size(256, 20);
			this.txtMusicArgs.TabIndex = 29;
			this.txtMusicArgs.Text = "";
			// 
			// lblMusicRes
			// 
			this.lblMusicRes.Location = new System.Drawing.Point(16, 104);
			this.lblMusicRes.Name = "lblMusicRes";
			this.lblMusicRes.Size = new System.Drawing.Size(104, 16);
			this.lblMusicRes.TabIndex = 28;
			this.lblMusicRes.Text = "Music Resources:";
			// 
			// txtMusic
			// 
			this.txtMusic.Location = new System.Drawing.Point(120, 104);
			this.txtMusic.Name = "txtMusic";
			this.txtMusic.Size = new System.Drawing.Size(328, 20);
			this.txtMusic.TabIndex = 27;
			this.txtMusic.Text = "";
			// 
			// lblLevelArgs
			// 
			this.lblLevelArgs.Location = new System.Drawing.Point(16, 56);
			this.lblLevelArgs.Name = "lblLevelArgs";
			this.lblLevelArgs.Size = new System.Drawing.Size(176, 16);
			this.lblLevelArgs.TabIndex = 26;
			this.lblLevelArgs.Text = "Level Application Command Line:";
			// 
			// txtLevelArgs
			// 
			this.txtLevelArgs.Location = new System.Drawing.Point(192, 56);
			this.txtLevelArgs.Name = "txtLevelArgs";
			this.txtLevelArgs.Size = new System.Drawing.Size(256, 20);
			this.txtLevelArgs.TabIndex = 25;
			this.txtLevelArgs.Text = "";
			// 
			// lblLevelRes
			// 
			this.lblLevelRes.Location = new System.Drawing.Point(16, 24);
			this.lblLevelRes.Name = "lblLevelRes";
			this.lblLevelRes.Size = new System.Drawing.Size(104, 16);
			this.lblLevelRes.TabIndex = 24;
			this.lblLevelRes.Text = "Level Resources:";
			// 
			// txtLevel
			// 
			this.txtLevel.Location = new System.Drawing.Point(120, 24);
			this.txtLevel.Name = "txtLevel";
			this.txtLevel.Size = new System.Drawing.Size(328, 20);
			this.txtLevel.TabIndex = 23;
			this.txtLevel.Text = "";
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(592, 384);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 24;
			this.cmdOk.Text = "Ok";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(680, 384);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 25;
			this.cmdCancel.Text = "Cancel";
			// 
			// fraInfo
			// 
			this.fraInfo.Controls.Add(this.lblInfo);
			this.fraInfo.Location = new System.Drawing.Point(568, 8);
			this.fraInfo.Name = "fraInfo";
			this.fraInfo.Size = new System.Drawing.Size(192, 272);
			this.fraInfo.TabIndex = 26;
			this.fraInfo.TabStop = false;
			this.fraInfo.Text = "Info";
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(8, 24);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(176, 240);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "Each resource type can be associated with a certain program that, when the resour" +
				"ce is double-clicked in the tree, is launched.  To specify a program, do so in th" +
				"e \"xx Resources\" text boxes.  Below these are the text boxes to specify the comma" +
				"nd lines to these programs (NOT including the program filename itself).  Specify" +
				" the command line here, putting \"%f\" in the position where the resource's filena" +
				"me should be placed.";
			// 
			// cmdLevelBrowse
			// 
			this.cmdLevelBrowse.Location = new System.Drawing.Point(464, 24);
			this.cmdLevelBrowse.Name = "cmdLevelBrowse";
			this.cmdLevelBrowse.TabIndex = 43;
			this.cmdLevelBrowse.Text = "Browse";
			this.cmdLevelBrowse.Click += new System.EventHandler(this.cmdLevelBrowse_Click);
			// 
			// cmdMusicBrowse
			// 
			this.cmdMusicBrowse.Location = new System.Drawing.Point(464, 104);
			this.cmdMusicBrowse.Name = "cmdMusicBrowse";
			this.cmdMusicBrowse.TabIndex = 44;
			this.cmdMusicBrowse.Text = "Browse";
			this.cmdMusicBrowse.Click += new System.EventHandler(this.cmdMusicBrowse_Click);
			// 
			// cmdSoundBrowse
			// 
			this.cmdSoundBrowse.Location = new System.Drawing.Point(464, 184);
			this.cmdSoundBrowse.Name = "cmdSoundBrowse";
			this.cmdSoundBrowse.TabIndex = 45;
			this.cmdSoundBrowse.Text = "Browse";
			this.cmdSoundBrowse.Click += new System.EventHandler(this.cmdSoundBrowse_Click);
			// 
			// cmdGraphicsBrowse
			// 
			this.cmdGraphicsBrowse.Location = new System.Drawing.Point(464, 264);
			this.cmdGraphicsBrowse.Name = "cmdGraphicsBrowse";
			this.cmdGraphicsBrowse.TabIndex = 46;
			this.cmdGraphicsBrowse.Text = "Browse";
			this.cmdGraphicsBrowse.Click += new System.EventHandler(this.cmdGraphicsBrowse_Click);
			// 
			// cmdScriptBrowse
			// 
			this.cmdScriptBrowse.Location = new System.Drawing.Point(464, 344);
			this.cmdScriptBrowse.Name = "cmdScriptBrowse";
			this.cmdScriptBrowse.TabIndex = 47;
			this.cmdScriptBrowse.Text = "Browse";
			this.cmdScriptBrowse.Click += new System.EventHandler(this.cmdScriptBrowse_Click);
			// 
			// browseDialog
			// 
			this.browseDialog.AddExtension = false;
			this.browseDialog.Filter = "Executable File (*.exe)|*.exe";
			this.browseDialog.Title = "Browse for a file...";
			// 
			// frmLaunchPreferences
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(762, 423);
			this.Controls.Add(this.fraInfo);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.fraTextBoxes);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "frmLaunchPreferences";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Application Launch Preferences";
			this.Load += new System.EventHandler(this.frmLaunchPreferences_Load);
			this.fraTextBoxes.ResumeLayout(false);
			this.fraInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Replaces the designer's single-paragraph info text with one that has paragraph breaks
		/// and a sample command line. In the sample "-file %f -warp 3 5", "%f" marks where the
		/// resource's file name goes.
		/// </summary>
		private void frmLaunchPreferences_Load(object sender, System.EventArgs e)
		{
			this.lblInfo.Text = 
				"Each resource type can be associated with a certain program that, " + 
				"when the resource is double-clicked in the tree, is launched.\n\n" + 
				"To specify a program, do so in the \"xx Resources\" text boxes.\n\n" + 
				"Below these are the text boxes to specify the command lines to " + 
				"these programs (NOT including the program filename itself).  Specify " + 
				"the command line here, putting \"%f\" in the position where the " +
				"resource's filename should be placed.\n\n" + 
				"Example: \"-file %f -warp 3 5\"";
		}

		/// <summary>
		/// Copies all ten boxes into myPrefs exactly as typed. No path or "%f" placeholder is
		/// checked, and an empty box stores an empty string.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			myPrefs.GraphicsApp = this.txtGraphics.Text;
			myPrefs.GraphicsCommand = this.txtGraphicsArgs.Text;

			myPrefs.LevelApp = this.txtLevel.Text;
			myPrefs.LevelCommand = this.txtLevelArgs.Text;

			myPrefs.MusicApp = this.txtMusic.Text;
			myPrefs.MusicCommand = this.txtMusicArgs.Text;

			myPrefs.ScriptApp = this.txtScript.Text;
			myPrefs.ScriptCommand = this.txtScriptArgs.Text;

			myPrefs.SoundApp = this.txtSound.Text;
			myPrefs.SoundCommand = this.txtSoundArgs.Text;

			// All ten values are stored before Close, so the caller can read them from its own
			// LaunchPreferences once the form has closed.
			this.Close();
		}

		/// <summary>
		/// Every Browse handler reuses the one browseDialog, so the FileName left from the previous
		/// pick is still set when the dialog reopens. If the user cancels the picker, the program
		/// box keeps its old text.
		/// </summary>
		private void cmdLevelBrowse_Click(object sender, System.EventArgs e)
		{
			if (this.browseDialog.ShowDialog() == DialogResult.OK) {
				this.txtLevel.Text = this.browseDialog.FileName;
			}
		}

		private void cmdMusicBrowse_Click(object sender, System.EventArgs e)
		{
			if (this.browseDialog.ShowDialog() == DialogResult.OK) {
				this.txtMusic.Text = this.browseDialog.FileName;
			}
		}

		private void cmdSoundBrowse_Click(object sender, System.EventArgs e)
		{
			if (this.browseDialog.ShowDialog() == DialogResult.OK) {
				this.txtSound.Text = this.browseDialog.FileName;
			}
		}

		private void cmdGraphicsBrowse_Click(object sender, System.EventArgs e)
		{
			if (this.browseDialog.ShowDialog() == DialogResult.OK) {
				this.txtGraphics.Text = this.browseDialog.FileName;
			}
		}

		private void cmdScriptBrowse_Click(object sender, System.EventArgs e)
		{
			if (this.browseDialog.ShowDialog() == DialogResult.OK) {
				this.txtScript.Text = this.browseDialog.FileName;
			}
		}
	}
}
