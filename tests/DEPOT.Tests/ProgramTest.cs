/*
 * Base for the window tests. xUnit makes a new instance for each test, so each test gets a fresh
 * main window and dialog driver, and Dispose clears them afterwards. Controls and the project are
 * reached through the window's private fields by name with DialogDriver.Field. Tests run one at a
 * time because they share depot.rc beside the program and the application's open forms.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DEPOT.Classes;
using DEPOT.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DEPOT.Tests
{
	/// <summary>
	/// Starts the main window as the program does, with a dialog driver for what it opens.
	/// </summary>
	public abstract class ProgramTest : IDisposable
	{
		/// <summary>
		/// Indexes of the group nodes under the project root; Graphics (3) and Script (4) have no
		/// constant.
		/// </summary>
		protected const int Levels = 0;
		protected const int Music = 1;
		protected const int Sounds = 2;

		protected frmMain myMain;
		/// <summary>
		/// Created before the window, so its timer is already running when the window first opens a
		/// dialog.
		/// </summary>
		protected DialogDriver myDriver = new DialogDriver();
		private string myRcFile = Path.Combine(Application.StartupPath, "depot.rc");
		private bool myRcExisted;

		protected ProgramTest()
		{
			// Remembered so that Dispose deletes depot.rc only when the test created it.
			myRcExisted = File.Exists(myRcFile);
			myMain = new frmMain();
			myMain.Show();
		}

		#region Property Pumpers
		protected TreeView Tree
		{
			get { return DialogDriver.Field<TreeView>(myMain, "treeRes"); }
		}

		protected string Info
		{
			get { return DialogDriver.Field<Label>(myMain, "lblInfo").Text; }
		}

		protected DepotProject Project
		{
			get { return DialogDriver.Field<DepotProject>(myMain, "myProject"); }
		}
		#endregion

		protected TreeNode Group(int index)
		{
			return Tree.Nodes[0].Nodes[index];
		}

		protected bool Enabled(string button)
		{
			return DialogDriver.Field<Button>(myMain, button).Enabled;
		}

		protected void Press(string control)
		{
			// Menu items and buttons are fetched the same way; any other field type would fail the
			// cast.
			object pressed = DialogDriver.Field<object>(myMain, control);
			if (pressed is MenuItem)
				((MenuItem)pressed).PerformClick();
			else
				((Button)pressed).PerformClick();
		}

		/// <summary>
		/// Fills in the Add Resource dialog as a user does; answer then ends it.
		/// </summary>
		protected void ExpectAddResource(string path, string name, string description,
			Action<frmAddResource> answer)
		{
			myDriver.Expect<frmAddResource>(delegate(frmAddResource adder)
			{
				DialogDriver.Field<TextBox>(adder, "txtPath").Text = path;
				DialogDriver.Field<TextBox>(adder, "txtResName").Text = name;
				DialogDriver.Field<TextBox>(adder, "txtDescription").Text = description;
				answer(adder);
			});
		}

		protected void AddResource(int group, string path, string name)
		{
			ExpectAddResource(path, name, "About " + name, delegate(frmAddResource adder)
			{
				DialogDriver.Click(adder, "cmdOk");
			});
			Tree.SelectedNode = Group(group);
			Press("cmdAdd");
		}

		public void Dispose()
		{
			myMain.Dispose();
			if (!myRcExisted)
				File.Delete(myRcFile);
			// Runs last because it throws when a dialog went unanswered or an answer was left
			// over, and the cleanup above must still run.
			myDriver.Dispose();
		}
	}
}
