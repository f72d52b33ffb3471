/*
 * Keeps one project object in memory, shows its resources in a tree, and sends menu items,
 * buttons, the context menu and double-clicks to shared helpers that add, edit, delete or launch a
 * resource. Launch preferences are read with BinaryFormatter from depot.rc in the startup folder
 * when the form loads, and written back when it closes. Projects are saved to and loaded from .dpf
 * files the same way. refreshTree rebuilds the whole tree from the project after each change: the
 * top node is tagged "root", the five group nodes "base", and each resource node gets its integer
 * index in the project. The handlers read that tag to decide what is selected, and previouslySaved
 * with saveFilename decide whether Save asks for a path.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization.Formatters.Binary;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using DEPOT.Classes;


namespace DEPOT.Forms
{
	/// <summary>
	/// Main window of the project organizer.
	/// </summary>
	public class frmMain : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu myMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.TreeView treeRes;
		private System.Windows.Forms.GroupBox fraInfo;
		private System.Windows.Forms.Label lblInfo;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem menuItem9;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem menuItem11;
		private System.Windows.Forms.ContextMenu rightClickMenu;
		private System.Windows.Forms.MenuItem menuItem12;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem menuItem14;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.Button cmdEdit;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem menuItem16;
		private System.Windows.Forms.MenuItem menuItem17;
		private System.Windows.Forms.MenuItem menuItem18;
		private System.Windows.Forms.MenuItem menuItem19;
		/// <summary>
		/// Project shown in the tree. New Project and Open Project replace the whole object, so
		/// every handler reads it through this field instead of keeping its own reference.
		/// </summary>
		private DepotProject myProject;
		/// <summary>
		/// Set true once the project has a file path, either from a Save As whose file opened or
		/// from a successful load. Save checks it to choose between asking for a path and reusing
		/// saveFilename.
		/// </summary>
		private bool previouslySaved;
		/// <summary>
		/// Launch program and argument template for each resource type. It starts from this
		/// initializer and is replaced on load by the preferences read from depot.rc. It is passed
		/// to the preferences dialog from the Options menu.
		/// </summary>
		private LaunchPreferences launchPrefs = new LaunchPreferences();
		private System.Windows.Forms.MenuItem menuItem20;
		private System.Windows.Forms.MenuItem menuItem21;
		private System.Windows.Forms.Button cmdLaunch;
		/// <summary>
		/// Path that plain Save reuses. It stays empty until Save As or Open sets it.
		/// </summary>
		private string saveFilename;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Starts with an empty project that has no file, so the first Save goes through the Save
		/// As path.
		/// </summary>
		public frmMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			myProject = new DepotProject();
			previouslySaved = false;
			saveFilename = "";
		}

		/// <summary>
		/// Reads launch preferences from depot.rc beside the executable; a zero-length file means
		/// defaults. On any error the stream is closed and the error shown, but the tree is still
		/// built, so the window opens with the preferences from the field initializer.
		/// </summary>
		private void frmMain_Load(System.Object sender, System.EventArgs e)
		{
			FileStream passedFile = null;
			try
			{
				// OpenOrCreate creates a missing file as empty instead of throwing, and the length
				// check below turns that into default preferences.
				passedFile = new FileStream(Application.StartupPath +
					@"\depot.rc", FileMode.OpenOrCreate);
				if (passedFile.Length != 0)
				{
					BinaryFormatter binFormat = new BinaryFormatter();
					launchPrefs = (LaunchPreferences)binFormat.Deserialize(passedFile);
				}
				else
				{
					launchPrefs = new LaunchPreferences();
				}
				passedFile.Close();
			}
			catch (Exception err)
			{
				if (passedFile != null)
					passedFile.Close();
				MessageBox.Show("Cannot open the user preferences!" + "\n" +
					"Error was:" + err.Message, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The early return skips the refreshTree call at the end, so the error path builds
				// the tree here itself.
				refreshTree();
				return;
			}

			refreshTree();
		}

		/// <summary>
		/// Writes launchPrefs back to depot.rc as the window closes. A failure is only reported;
		/// e.Cancel is left unchanged, so the close goes ahead.
		/// </summary>
		private void frmMain_Closing(object sender,
			System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				FileStream passedFile = new FileStream(Application.StartupPath +
					@"\depot.rc", FileMode.OpenOrCreate);
				BinaryFormatter binFormat = new BinaryFormatter();
				binFormat.Serialize(passedFile, launchPrefs);
				passedFile.Close();
			}
			catch (Exception err)
			{
				MessageBox.Show("Cannot save the user preferences!" + "\n" +
					"Error was: " + err.Message, "DEPOT", MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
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
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Runs the message loop with this form as the main window, so closing it ends the
			// application.
			Application.Run(new frmMain());
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.myMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.menuItem11 = new System.Windows.Forms.MenuItem();
			this.menuItem9 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.menuItem16 = new System.Windows.Forms.MenuItem();
			this.menuItem17 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.treeRes = new System.Windows.Forms.TreeView();
			this.fraInfo = new System.Windows.Forms.GroupBox();
			this.lblInfo = new System.Windows.Forms.Label();
			this.rightClickMenu = new System.Windows.Forms.ContextMenu();
			this.menuItem12 = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.menuItem14 = new System.Windows.Forms.MenuItem();
			this.menuItem20 = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.cmdLaunch = new System.Windows.Forms.Button();
			this.fraInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// myMenu
			// 
			this.myMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[3] {this.menuItem1, this.menuItem18, this.menuItem2});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[10] {this.menuItem6, this.menuItem10, this.menuItem11, this.menuItem9, this.menuItem7, this.menuItem8, this.menuItem15, this.menuItem16, this.menuItem5, this.menuItem3});
			this.menuItem1.Text = "File";
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 0;
			this.menuItem6.Text = "&New Project";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 1;
			this.menuItem10.Text = "-";
			// 
			// menuItem11
			// 
			this.menuItem11.Index = 2;
			this.menuItem11.Text = "&Open Project";
			this.menuItem11.Click += new System.EventHandler(this.menuItem11_Click);
			// 
			// menuItem9
			// 
			this.menuItem9.Index = 3;
			this.menuItem9.Text = "-";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 4;
			this.menuItem7.Text = "&Save Project";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 5;
			this.menuItem8.Text = "Save Project &As...";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 6;
			this.menuItem15.Text = "-";
			// 
			// menuItem16
			// 
			this.menuItem16.Index = 7;
			this.menuItem16.MenuItems.AddRange(new System.Windows.Forms.MenuItem[1] {this.menuItem17});
			this.menuItem16.Text = "Exports...";
			// 
			// menuItem17
			// 
			this.menuItem17.Enabled = false;
			this.menuItem17.Index = 0;
			this.menuItem17.Text = "Export PK3 File";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 8;
			this.menuItem5.Text = "-";
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 9;
			this.menuItem3.Text = "&Exit DEPOT";
			this.menuItem3.Click += new System.EventHandler(this.menuItem3_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 1;
			this.menuItem18.MenuItems.AddRange(new System.Windows.Forms.MenuItem[1] {this.menuItem19});
			this.menuItem18.Text = "Options";
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 0;
			this.menuItem19.Text = "Set &Launch Applications";
			this.menuItem19.Click += new System.EventHandler(this.menuItem19_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 2;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[1] {this.menuItem4});
			this.menuItem2.Text = "Help";
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 0;
			this.menuItem4.Text = "About";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// treeRes
			// 
			this.treeRes.ImageIndex = -1;
			this.treeRes.Location = new System.Drawing.Point(8, 8);
			this.treeRes.Name = "treeRes";
			this.treeRes.SelectedImageIndex = -1;
			this.treeRes.Size = new System.Drawing.Size(464, 440);
			this.treeRes.TabIndex = 0;
			this.treeRes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.treeRes_MouseUp);
			this.treeRes.DoubleClick += new System.EventHandler(this.treeRes_DoubleClick);
			this.treeRes.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeRes_AfterSelect);
			// 
			// fraInfo
			// 
			this.fraInfo.Controls.AddRange(new System.Windows.Forms.Control[1] {this.lblInfo});
			this.fraInfo.Location = new System.Drawing.Point(480, 8);
			this.fraInfo.Name = "fraInfo";
			this.fraInfo.Size = new System.Drawing.Size(200, 288);
			this.fraInfo.TabIndex = 1;
			this.fraInfo.TabStop = false;
			this.fraInfo.Text = "Information";
			// 
			// lblInfo
			// 
			this.lblInfo.Location = new System.Drawing.Point(8, 24);
			this.lblInfo.Name = "lblInfo";
			this.lblInfo.Size = new System.Drawing.Size(184, 256);
			this.lblInfo.TabIndex = 0;
			// 
			// rightClickMenu
			// 
			this.rightClickMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[5] {this.menuItem12, this.menuItem13, this.menuItem14, this.menuItem20, this.menuItem21});
			// 
			// menuItem12
			// 
			this.menuItem12.Index = 0;
			this.menuItem12.Text = "Add new resource to this group";
			this.menuItem12.Click += new System.EventHandler(this.menuItem12_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 1;
			this.menuItem13.Text = "Delete this resource";
			this.menuItem13.Click += new System.EventHandler(this.menuItem13_Click);
			// 
			// menuItem14
			// 
			this.menuItem14.Index = 2;
			this.menuItem14.Text = "Modify this resource";
			this.menuItem14.Click += new System.EventHandler(this.menuItem14_Click);
			// 
			// menuItem20
			// 
			this.menuItem20.Index = 3;
			this.menuItem20.Text = "-";
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 4;
			this.menuItem21.Text = "Launch application associated with this resource";
			this.menuItem21.Click += new System.EventHandler(this.menuItem21_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Location = new System.Drawing.Point(480, 304);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(128, 24);
			this.cmdAdd.TabIndex = 2;
			this.cmdAdd.Text = "Add Resource";
			this.cmdAdd.Click += new System.EventHandler(this.cmdAdd_Click);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Location = new System.Drawing.Point(480, 384);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(128, 23);
			this.cmdEdit.TabIndex = 3;
			this.cmdEdit.Text = "Edit Resource";
			this.cmdEdit.Click += new System.EventHandler(this.cmdEdit_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Location = new System.Drawing.Point(480, 344);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(128, 23);
			this.cmdDelete.TabIndex = 4;
			this.cmdDelete.Text = "Delete Resource";
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdLaunch
			// 
			this.cmdLaunch.Location = new System.Drawing.Point(480, 424);
			this.cmdLaunch.Name = "cmdLaunch";
			this.cmdLaunch.Size = new System.Drawing.Size(128, 23);
			this.cmdLaunch.TabIndex = 5;
			this.cmdLaunch.Text = "Launch Application";
			this.cmdLaunch.Click += new System.EventHandler(this.cmdLaunch_Click);
			// 
			// frmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(688, 457);
			this.Controls.AddRange(new System.Windows.Forms.Control[6] {this.cmdLaunch, this.cmdDelete, this.cmdEdit, this.cmdAdd, this.fraInfo, this.treeRes});
			this.MaximizeBox = false;
			this.Menu = this.myMenu;
			this.Name = "frmMain";
			this.Text = "DEPOT: Doom Engine Project Organization Tool";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.fraInfo.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Close raises the Closing event, so exiting from the menu saves preferences the same way
		/// as any other close.
		/// </summary>
		private void menuItem3_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// The first save of a project goes through the file dialog. After that the stored path is
		/// reused without asking.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			if (!previouslySaved)
				saveProject(true);
			else
				saveProject(false);
		}

		private void menuItem11_Click(object sender, System.EventArgs e)
		{
			loadProject();
		}

		/// <summary>
		/// Asks for a path every time. A path that opens becomes the one plain Save reuses
		/// afterwards.
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			saveProject(true);
		}

		/// <summary>
		/// After confirmation, shows the new-project dialog and builds a fresh project from its
		/// name and game. previouslySaved is cleared so the next Save asks for a path.
		/// </summary>
		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to start a new project?" +
				"\nAny unsaved changes you have will be lost!", "DEPOT",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
				System.Windows.Forms.DialogResult.Yes)
			{
				treeRes.Nodes.Clear();
				frmNewProject newProject = new frmNewProject();
				newProject.ShowDialog();
				myProject = new DepotProject();
				previouslySaved = false;
				myProject.Name = newProject.ProjectName;
				myProject.Game = newProject.GameType;
				refreshTree();
				// Selecting the root fires AfterSelect, which fills the info box with the project
				// details and sets the buttons for the root.
				treeRes.SelectedNode =
					treeRes.Nodes[0];
			}
		}

		/// <summary>
		/// The group node's caption, such as "Music Resources", is passed on as the add dialog's
		/// title. MouseUp enables this item only when a group node is selected.
		/// </summary>
		private void menuItem12_Click(object sender, System.EventArgs e)
		{
			doAddResource(treeRes.SelectedNode.Text);
		}

		/// <summary>
		/// The selected node's tag is its index in the project. After deletion the tree has been
		/// rebuilt and the old node objects are gone, so the root is reselected.
		/// </summary>
		private void menuItem13_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show("Are you sure you want to delete this resource?" +
				"\nThis cannot be undone!", "DEPOT", MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.Yes)
			{
				doDeleteResource(Convert.ToInt32(treeRes.SelectedNode.Tag));
				treeRes.SelectedNode = treeRes.Nodes[0];
			}
		}

		/// <summary>
		/// Opens the preferences dialog on the current launchPrefs. The preferences reach disk only
		/// when the main window closes.
		/// </summary>
		private void menuItem19_Click(object sender, System.EventArgs e)
		{
			frmLaunchPreferences launchPreferencesFRM = new
				frmLaunchPreferences(launchPrefs);
			launchPreferencesFRM.ShowDialog(this);
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			frmAbout myAbout = new frmAbout();
			myAbout.ShowDialog(this);
		}

		/// <summary>
		/// MouseUp enables this item only for resource nodes, whose tags convert to project
		/// indices.
		/// </summary>
		private void menuItem21_Click(object sender, System.EventArgs e)
		{
			doLaunchApp(Convert.ToInt32(treeRes.SelectedNode.Tag));
		}

		/// <summary>
		/// A music resource first gets the format dialog, seeded with its current format, and the
		/// chosen format is written back. The general resource editor then opens on the same
		/// resource. Afterwards the tree is rebuilt so it shows the resource's current name.
		/// </summary>
		private void menuItem14_Click(object sender, System.EventArgs e)
		{
			if (myProject.at(Convert.ToInt32(treeRes.SelectedNode.Tag)).Type ==
				EnumTypes.ResourceTypes.Res_Music)
			{
				frmEditMusicResource musicChange = new
					frmEditMusicResource(((MusicResource)myProject.at(
					Convert.ToInt32(treeRes.SelectedNode.Tag))).Format);
				musicChange.ShowDialog(this);
				((MusicResource)myProject.at(Convert.ToInt32(
					treeRes.SelectedNode.Tag))).Format = musicChange.ChangedMusicFormat;
			}
			frmEditResource editor = new frmEditResource(myProject.at(
				Convert.ToInt32(treeRes.SelectedNode.Tag)));
			editor.ShowDialog(this);
			refreshTree();
			treeRes.SelectedNode = treeRes.Nodes[0];
		}

		private void exportPk3File(string filename)
		{
		}

		/// <summary>
		/// With doSaveAs, asks for a path that defaults to the project name plus .dpf in the
		/// startup folder; a cancelled dialog reports that nothing was saved. Without it, the
		/// method reopens saveFilename. Either way the whole project is serialized with
		/// BinaryFormatter into the opened stream. saveFilename and previouslySaved change only
		/// after the chosen file has opened, so a failed open keeps the earlier path.
		/// </summary>
		private void saveProject(bool doSaveAs)
		{
			FileStream saveFile;
			if (doSaveAs)
			{
				SaveFileDialog fileDialog = new SaveFileDialog();
				fileDialog.InitialDirectory = Application.StartupPath;
				// For a project named MyMod the dialog proposes MyMod.dpf.
				fileDialog.FileName = myProject.Name + ".dpf";
				fileDialog.Filter = "DEPOT Project File (.dpf)|*.dpf|Any file (*.*)|*.*";
				fileDialog.Title = "Save a DEPOT project file as...";
				fileDialog.AddExtension = true;
				fileDialog.CheckPathExists = true;
				fileDialog.DefaultExt = ".dpf";
				fileDialog.DereferenceLinks = true;
				fileDialog.OverwritePrompt = true;
				fileDialog.ValidateNames = true;

				if (fileDialog.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						saveFile = new FileStream(fileDialog.FileName, FileMode.OpenOrCreate);
					}
					catch (Exception err)
					{
						MessageBox.Show("File cannot be saved!" + "\n" +
							"Error was: " + err.Message, Application.ProductName,
							MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					saveFilename = fileDialog.FileName;
					previouslySaved = true;
				}
				else
				{
					MessageBox.Show("File NOT saved.", Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			else
			{
				try
				{
					// Reached only when previouslySaved is true, which happens after a Save As
					// whose file opened or a successful load. Both of those set saveFilename.
					saveFile = new FileStream(saveFilename, FileMode.OpenOrCreate);
				}
				catch (Exception err)
				{
					MessageBox.Show("File cannot be saved!" + "\n" +
						"Error was: " + err.Message, Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			BinaryFormatter binFormat = new BinaryFormatter();
			// The whole object graph under myProject is written, so DepotProject and every
			// resource type it holds must be serializable for this call to succeed.
			binFormat.Serialize(saveFile, myProject);
			saveFile.Close();
		}

		/// <summary>
		/// Opens an existing .dpf read-only and deserializes it into myProject, with ProjectBinder
		/// set as the formatter's binder. If reading fails, the stream is closed, the error is
		/// reported and the current project stays. Only on success are the path and saved flag
		/// updated, the tree rebuilt and the root selected.
		/// </summary>
		private void loadProject()
		{
			FileStream loadFile;
			OpenFileDialog fileDialog = new OpenFileDialog();
			fileDialog.InitialDirectory = Application.StartupPath;
			fileDialog.FileName = myProject.Name + ".dpf";
			fileDialog.Filter = "DEPOT Project File (.dpf)|*.dpf|Any file (*.*)|*.*";
			fileDialog.Title = "Open a DEPOT project file...";
			fileDialog.AddExtension = true;
			fileDialog.CheckPathExists = true;
			// CheckFileExists makes the dialog refuse names that do not exist, so FileMode.Open
			// below normally finds the file.
			fileDialog.CheckFileExists = true;
			fileDialog.DefaultExt = ".dpf";
			fileDialog.DereferenceLinks = true;
			fileDialog.ValidateNames = true;

			if (fileDialog.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					loadFile = new FileStream(fileDialog.FileName, FileMode.Open, FileAccess.Read);
				}
				catch (Exception err)
				{
					MessageBox.Show("File cannot be opened!" + "\n" + "Error was:" +
						err.Message, Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}

				BinaryFormatter binFormat = new BinaryFormatter();
				binFormat.Binder = new ProjectBinder();
				try
				{
					// If the file holds some other type, the cast throws, and that falls into the
					// same catch as any read error.
					myProject = (DepotProject)binFormat.Deserialize(loadFile);
				}
				catch (Exception err)
				{
					loadFile.Close();
					MessageBox.Show("File cannot be opened!" + "\n" + "Error was:" +
						err.Message, Application.ProductName,
						MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
				loadFile.Close();
				saveFilename = fileDialog.FileName;
				previouslySaved = true;
				refreshTree();
				treeRes.SelectedNode = treeRes.Nodes[0];
			}
			else
			{
				//Do nothing. :)
			}

		}

		/// <summary>
		/// Only resource nodes launch. The root and group tags are strings that Convert.ToInt32
		/// could not parse.
		/// </summary>
		private void treeRes_DoubleClick(object sender, System.EventArgs e)
		{
			if (treeRes.SelectedNode.Tag.ToString() != "base" && treeRes.SelectedNode.Tag.ToString() !=
				"root")
				doLaunchApp(Convert.ToInt32(treeRes.SelectedNode.Tag));
		}

		/// <summary>
		/// Rebuilds the tree from scratch. First comes the root, named after the project and tagged
		/// "root", then five group nodes tagged "base" in a fixed order. Each resource then gets
		/// one child under the group for its type. The child's Tag is the resource's position in
		/// the project, so the tree is rebuilt after each add, edit or delete instead of being
		/// patched.
		/// </summary>
		private void refreshTree()
		{
			treeRes.Nodes.Clear();

			treeRes.Nodes.Add(new TreeNode(myProject.Name));
			treeRes.Nodes[0].Tag = "root";

			treeRes.Nodes[0].Nodes.Add(new TreeNode("Level Resources"));
			treeRes.Nodes[0].Nodes[0].Tag = "base";
			treeRes.Nodes[0].Nodes.Add(new TreeNode("Music Resources"));
			treeRes.Nodes[0].Nodes[1].Tag = "base";
			treeRes.Nodes[0].Nodes.Add(new TreeNode("Sound Resources"));
			treeRes.Nodes[0].Nodes[2].Tag = "base";
			treeRes.Nodes[0].Nodes.Add(new TreeNode("Graphics Resources"));
			treeRes.Nodes[0].Nodes[3].Tag = "base";
			treeRes.Nodes[0].Nodes.Add(new TreeNode("Script Resources"));
			treeRes.Nodes[0].Nodes[4].Tag = "base";

			// For example, resources [level A, music B, level C] give Level Resources the children
			// A (tag 0) and C (tag 2), and Music Resources the child B (tag 1).
			for (int i = 0; i < myProject.ResourceCount; ++i)
			{
				switch (myProject.at(i).Type)
				{
					case EnumTypes.ResourceTypes.Res_Level:
						treeRes.Nodes[0].Nodes[0].Nodes.Add(myProject.at(i).Name);
						// The node just added is the last child, so Count - 1 finds it to set its
						// tag.
						treeRes.Nodes[0].Nodes[0].Nodes[
							treeRes.Nodes[0].Nodes[0].Nodes.Count -1].Tag = i;
						break;
					case EnumTypes.ResourceTypes.Res_Music:
						treeRes.Nodes[0].Nodes[1].Nodes.Add(myProject.at(i).Name);
						treeRes.Nodes[0].Nodes[1].Nodes[
							treeRes.Nodes[0].Nodes[1].Nodes.Count -1].Tag = i;
						break;
					case EnumTypes.ResourceTypes.Res_Sound:
						treeRes.Nodes[0].Nodes[2].Nodes.Add(myProject.at(i).Name);
						treeRes.Nodes[0].Nodes[2].Nodes[
							treeRes.Nodes[0].Nodes[2].Nodes.Count -1].Tag = i;
						break;
					case EnumTypes.ResourceTypes.Res_Graphics:
						treeRes.Nodes[0].Nodes[3].Nodes.Add(myProject.at(i).Name);
						treeRes.Nodes[0].Nodes[3].Nodes[
							treeRes.Nodes[0].Nodes[3].Nodes.Count -1].Tag = i;
						break;
					case EnumTypes.ResourceTypes.Res_Script:
						treeRes.Nodes[0].Nodes[4].Nodes.Add(myProject.at(i).Name);
						treeRes.Nodes[0].Nodes[4].Nodes[
							treeRes.Nodes[0].Nodes[4].Nodes.Count -1].Tag = i;
						break;
				}
			}
			// Only the root is expanded, which shows the five groups while their contents stay
			// collapsed.
			treeRes.Nodes[0].Expand();
		}

		/// <summary>
		/// Sets the info box and the buttons from the selected node's tag. A group allows only Add.
		/// The root allows only Edit, relabelled Edit Project. A resource node allows Delete, Edit
		/// and Launch.
		/// </summary>
		private void treeRes_AfterSelect(object sender,
			System.Windows.Forms.TreeViewEventArgs e)
		{
			if (e.Node.Tag.ToString() == "base")
			{
				lblInfo.Text = "";
				cmdAdd.Enabled = true;
				cmdDelete.Enabled = false;
				cmdEdit.Enabled = false;
				cmdLaunch.Enabled = false;
				cmdEdit.Text = "Edit Resource";
			}
			else if (e.Node.Tag.ToString() == "root")
			{
				// The game name is appended according to the project's game; a value with no case
				// leaves just the "Game: " prefix.
				lblInfo.Text = "Project: " + myProject.Name + "\nGame: ";
				switch (myProject.Game)
				{
					case EnumTypes.GameType.Game_Doom1:
						lblInfo.Text = lblInfo.Text + "Doom/Ultimate Doom";
						break;
					case EnumTypes.GameType.Game_Doom2:
						lblInfo.Text = lblInfo.Text + "Doom 2";
						break;
					case EnumTypes.GameType.Game_Heretic:
						lblInfo.Text = lblInfo.Text + "Heretic";
						break;
					case EnumTypes.GameType.Game_Hexen:
						lblInfo.Text = lblInfo.Text + "Hexen";
						break;
					case EnumTypes.GameType.Game_Plutonia:
						lblInfo.Text = lblInfo.Text + "Final Doom: Plutonia";
						break;
					case EnumTypes.GameType.Game_TNT:
						lblInfo.Text = lblInfo.Text + "Final Doom: Evilution";
						break;
				}
				cmdAdd.Enabled = false;
				cmdDelete.Enabled = false;
				cmdEdit.Enabled = true;
				cmdLaunch.Enabled = false;
				cmdEdit.Text = "Edit Project";
			}
			else
			{
				// If the tag cannot be turned into a resource, the handler returns early and the
				// buttons keep the state set for the previous selection.
				try
				{
					updateInfoBox(Convert.ToInt32(e.Node.Tag));
				}
				catch (Exception)
				{
					return;
				}
				cmdAdd.Enabled = false;
				cmdDelete.Enabled = true;
				cmdEdit.Enabled = true;
				cmdLaunch.Enabled = true;
				cmdEdit.Text = "Edit Resource";
			}
		}

		/// <summary>
		/// Builds the info text for one resource in this order: name, filename, type, the format
		/// for music resources, whether and where it goes into the PK3, then the description and
		/// full path.
		/// </summary>
		private void updateInfoBox(int resNum)
		{
			lblInfo.Text = "Name: " + myProject.at(resNum).Name + "\r\n";
			lblInfo.Text = lblInfo.Text + "Filename: " + myProject.at(
				resNum).Filename + "\r\n";
			lblInfo.Text = lblInfo.Text + "Resource type: ";
			switch (myProject.at(resNum).Type)
			{
				case EnumTypes.ResourceTypes.Res_Level:
					lblInfo.Text = lblInfo.Text + "Level\r\n";
					break;
				case EnumTypes.ResourceTypes.Res_Music:
					lblInfo.Text = lblInfo.Text + "Music\r\n";
					// The cast relies on Res_Music resources being MusicResource objects, which
					// doAddResource and the edit handlers also rely on.
					switch (((MusicResource)
						myProject.at(resNum)).Format)
					{
						case EnumTypes.MusicFormat.Music_MIDI:
							lblInfo.Text = lblInfo.Text + "Format: MIDI\r\n";
							break;
						case EnumTypes.MusicFormat.Music_MOD:
							lblInfo.Text = lblInfo.Text + "Format: Trakker\r\n";
							break;
						case EnumTypes.MusicFormat.Music_MP3:
							lblInfo.Text = lblInfo.Text + "Format: Mp3\r\n";
							break;
					}
					break;
				case EnumTypes.ResourceTypes.Res_Sound:
					lblInfo.Text = lblInfo.Text + "Sound\r\n";
					break;
				case EnumTypes.ResourceTypes.Res_Graphics:
					lblInfo.Text = lblInfo.Text + "Graphics\r\n";
					break;
				case EnumTypes.ResourceTypes.Res_Script:
					lblInfo.Text = lblInfo.Text + "Script\r\n";
					break;
			}
			if (myProject.at(resNum).GoesInPK3)
			{
				lblInfo.Text = lblInfo.Text + "Goes into PK3 file: Yes\n";
				// A resource with a data type is listed under /Data/ followed by that enum value's
				// name. With NONE, its def type names a folder under /Defs/ instead.
				if (myProject.at(resNum).VFSDataType != EnumTypes.VFSDataTypes.NONE)
				{
					lblInfo.Text = lblInfo.Text + "Location in PK3: /Data/"
						+ myProject.at(resNum).VFSDataType.ToString();
				}
				else
				{
					lblInfo.Text = lblInfo.Text + "Location in PK3: /Defs/"
						+ myProject.at(resNum).VFSDefType.ToString();
				}
			}
			else
			{
				lblInfo.Text = lblInfo.Text + "Goes into PK3 file: No";
			}
			lblInfo.Text = lblInfo.Text + "\n\nDescription: " + myProject.at(resNum).Description + "\r\n\n";
			lblInfo.Text = lblInfo.Text + "Full Path:\n" + myProject.at(resNum).FullPath;
		}

		/// <summary>
		/// On a right-click, enables the context items that suit the selected node and shows the
		/// menu at the pointer. Index 3 is the separator and is left untouched.
		/// </summary>
		private void treeRes_MouseUp(object sender,
			System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
				if (treeRes.SelectedNode.Tag.ToString() == "base")
				{
					rightClickMenu.MenuItems[0].Enabled = true;
					rightClickMenu.MenuItems[1].Enabled = false;
					rightClickMenu.MenuItems[2].Enabled = false;
					rightClickMenu.MenuItems[4].Enabled = false;
					rightClickMenu.Show(treeRes, new Point(e.X, e.Y));
				}
				else if (treeRes.SelectedNode.Tag.ToString() != "root")
				{
					rightClickMenu.MenuItems[0].Enabled = false;
					rightClickMenu.MenuItems[1].Enabled = true;
					rightClickMenu.MenuItems[2].Enabled = true;
					rightClickMenu.MenuItems[4].Enabled = true;
					rightClickMenu.Show(treeRes, new Point(e.X, e.Y));
				}
				else
				{
					// The root gets the menu with every action item disabled.
					rightClickMenu.MenuItems[0].Enabled = false;
					rightClickMenu.MenuItems[1].Enabled = false;
					rightClickMenu.MenuItems[2].Enabled = false;
					rightClickMenu.MenuItems[4].Enabled = false;
					rightClickMenu.Show(treeRes, new Point(e.X, e.Y));
				}
		}

		/// <summary>
		/// Adds only when a group is selected, using that group's caption as the add dialog's
		/// title.
		/// </summary>
		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			if (treeRes.SelectedNode.Tag.ToString() == "base")
			{
				doAddResource(treeRes.SelectedNode.Text);
				treeRes.SelectedNode =
					treeRes.Nodes[0];
			}
			else
			{
				//Do Nothing.
			}
		}

		/// <summary>
		/// Deletes, after confirmation, only when a resource node is selected, then selects the
		/// root of the rebuilt tree.
		/// </summary>
		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			if (treeRes.SelectedNode.Tag.ToString() != "base" && treeRes.SelectedNode.Tag.ToString()
				!= "root")
			{
				if (MessageBox.Show("Are you sure you want to delete this resource?" +
					"\nThis cannot be undone!", "DEPOT", MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes)
				{
					doDeleteResource(Convert.ToInt32(treeRes.SelectedNode.Tag));
					treeRes.SelectedNode = treeRes.Nodes[0];
				}
			}
			else
			{
				//Do Nothing.
			}
		}

		/// <summary>
		/// On the root, reuses the new-project dialog seeded with the current name to change the
		/// project's name and game. On a resource, runs the same music-format dialog and resource
		/// editor as the context menu's Modify item. A group node does nothing.
		/// </summary>
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			if (treeRes.SelectedNode.Tag.ToString() == "root")
			{
				frmNewProject editProject = new frmNewProject(myProject.Name);
				editProject.Text = "Edit Project Name";
				editProject.ShowDialog(this);
				myProject.Name = editProject.ProjectName;
				myProject.Game = editProject.GameType;
				refreshTree();
				treeRes.SelectedNode = treeRes.Nodes[0];
			}
			else if (treeRes.SelectedNode.Tag.ToString() != "base" && treeRes.SelectedNode.Tag.ToString()
				!= "root")
			{
				if (myProject.at(Convert.ToInt32(treeRes.SelectedNode.Tag)).Type ==
					EnumTypes.ResourceTypes.Res_Music)
				{
					frmEditMusicResource changeMusicType = new
						frmEditMusicResource(((MusicResource)myProject.at(
						Convert.ToInt32(treeRes.SelectedNode.Tag))).Format);
					changeMusicType.ShowDialog(this);
					((MusicResource)myProject.at(Convert.ToInt32(
						treeRes.SelectedNode.Tag))).Format = changeMusicType.ChangedMusicFormat;
				}
				frmEditResource editor = new frmEditResource(myProject.at(
					Convert.ToInt32(treeRes.SelectedNode.Tag)));
				editor.ShowDialog(this);
				refreshTree();
				treeRes.SelectedNode = treeRes.Nodes[0];
			}
		}

		/// <summary>
		/// AfterSelect enables this button only for resource nodes, whose tags convert to project
		/// indices.
		/// </summary>
		private void cmdLaunch_Click(object sender, System.EventArgs e)
		{
			doLaunchApp(Convert.ToInt32(treeRes.SelectedNode.Tag));
		}

		/// <summary>
		/// Picks the program and argument template set for the resource's type, replaces each %f in
		/// the template with the resource's full path, and starts the program. The window is
		/// minimized and WaitForExit blocks this thread until the program ends, then the window is
		/// restored. If no program is set for the type, a message points to the Options menu
		/// instead.
		/// </summary>
		private void doLaunchApp(int resNum)
		{
			System.Diagnostics.Process launcher = new System.Diagnostics.Process();
			switch (myProject.at(resNum).Type)
			{
				case EnumTypes.ResourceTypes.Res_Graphics:
					if (launchPrefs.GraphicsApp != "")
					{
						launcher.StartInfo.FileName = launchPrefs.GraphicsApp;
						// With a template of "-open %f" and full path C:\gfx\sky.png, the
						// arguments become -open C:\gfx\sky.png.
						launcher.StartInfo.Arguments = launchPrefs.GraphicsCommand.Replace(
							"%f", myProject.at(resNum).FullPath);
						this.WindowState = FormWindowState.Minimized;
						launcher.Start();
						launcher.WaitForExit();
						this.WindowState = FormWindowState.Normal;
					}
					else
					{
						MessageBox.Show("You have not set an application for "
							+ "Graphics Resources yet!\n" + "To do this, go into the "
							+ "Options menu and select \"Set Launch Applications\"",
							"DEPOT", MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
					}
					break;
				case EnumTypes.ResourceTypes.Res_Level:
					if (launchPrefs.LevelApp != "")
					{
						launcher.StartInfo.FileName = launchPrefs.LevelApp;
						launcher.StartInfo.Arguments = launchPrefs.LevelCommand.Replace("%f",
							myProject.at(resNum).FullPath);
						this.WindowState = FormWindowState.Minimized;
						launcher.Start();
						launcher.WaitForExit();
						this.WindowState = FormWindowState.Normal;
					}
					else
					{
						MessageBox.Show("You have not set an application for "
							+ "Level Resources yet!\n" + "To do this, go into the "
							+ "Options menu and select \"Set Launch Applications\"",
							"DEPOT", MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
					}
					break;
				case EnumTypes.ResourceTypes.Res_Music:
					if (launchPrefs.MusicApp != "")
					{
						launcher.StartInfo.FileName = launchPrefs.MusicApp;
						launcher.StartInfo.Arguments = launchPrefs.MusicCommand.Replace("%f",
							myProject.at(resNum).FullPath);
						// Music alone sets UseShellExecute here; the other types keep the
						// ProcessStartInfo default.
						launcher.StartInfo.UseShellExecute = true;
						this.WindowState = FormWindowState.Minimized;
						launcher.Start();
						launcher.WaitForExit();
						this.WindowState = FormWindowState.Normal;
					}
					else
					{
						MessageBox.Show("You have not set an application for "
							+ "Music Resources yet!\n" + "To do this, go into the "
							+ "Options menu and select \"Set Launch Applications\"",
							"DEPOT", MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
					}
					break;
				case EnumTypes.ResourceTypes.Res_Script:
					if (launchPrefs.ScriptApp != "")
					{
						launcher.StartInfo.FileName = launchPrefs.ScriptApp;
						launcher.StartInfo.Arguments = launchPrefs.ScriptCommand.Replace("%f",
							myProject.at(resNum).FullPath);
						this.WindowState = FormWindowState.Minimized;
						launcher.Start();
						launcher.WaitForExit();
						this.WindowState = FormWindowState.Normal;
					}
					else
					{
						MessageBox.Show("You have not set an application for "
							+ "Script Resources yet!\n" + "To do this, go into the "
							+ "Options menu and select \"Set Launch Applications\"",
							"DEPOT", MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
					}
					break;
				case EnumTypes.ResourceTypes.Res_Sound:
					if (launchPrefs.SoundApp != "")
					{
						launcher.StartInfo.FileName = launchPrefs.SoundApp;
						launcher.StartInfo.Arguments = launchPrefs.SoundCommand.Replace("%f",
							myProject.at(resNum).FullPath);
						this.WindowState = FormWindowState.Minimized;
						launcher.Start();
						launcher.WaitForExit();
						this.WindowState = FormWindowState.Normal;
					}
					else
					{
						MessageBox.Show("You have not set an application for "
							+ "Sound Resources yet!\n" + "To do this, go into the "
							+ "Options menu and select \"Set Launch Applications\"",
							"DEPOT", MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
					}
					break;
			}
			// Dispose runs in every branch, including when no program was set and nothing started.
			launcher.Dispose();
		}

		/// <summary>
		/// Shows the add dialog titled from the group caption and, only if it returns OK, hands its
		/// NewResource to the project. The resource at ResourceCount - 1 is then treated as the one
		/// just added. If it is music, the format dialog opens starting at MIDI and its choice is
		/// stored.
		/// </summary>
		private void doAddResource(string resTitle)
		{
			frmAddResource adder = new frmAddResource(resTitle);
			if (adder.ShowDialog(this) != DialogResult.OK)
				return;
			myProject.addResource(adder.NewResource);

			if (myProject.at(myProject.ResourceCount -1).Type ==
				EnumTypes.ResourceTypes.Res_Music)
			{
				frmEditMusicResource musicType = new
					frmEditMusicResource(EnumTypes.MusicFormat.Music_MIDI);
				musicType.ShowDialog(this);
				((MusicResource)myProject.at(myProject.ResourceCount-1)).Format =
					musicType.ChangedMusicFormat;
			}
			refreshTree();
			treeRes.SelectedNode = treeRes.Nodes[0];
		}

		/// <summary>
		/// Removes the resource by its project index and rebuilds the tree so the node tags match
		/// the project again. The callers reselect the root afterwards.
		/// </summary>
		private void doDeleteResource(int index)
		{
			myProject.removeResource(index);
			refreshTree();
		}
	}
}
