/*
 * Runs the main window end to end. Each test queues answers for the dialogs it expects, in the
 * order they will appear, then presses a menu item or button by field name. The press returns only
 * after every dialog it opened has closed, and the assertions then read the tree, the information
 * label and the project. The tests cover the resource groups, new and edited projects, adding,
 * editing and deleting resources, saving and opening files, launch applications kept in depot.rc,
 * and the about box.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DEPOT.Classes;
using DEPOT.Forms;
using Xunit;

namespace DEPOT.Tests
{
	public class MainWindowTests : ProgramTest
	{
		[Fact]
		public void StartShowsTheProjectTreeWithTheFiveResourceGroups()
		{
			Assert.Equal("New Project", Tree.Nodes[0].Text);
			// Group(i) indexes the root's children, so the Levels, Music and Sounds constants in
			// ProgramTest rely on this order.
			string[] groups = new string[5];
			for (int i = 0; i < 5; ++i)
				groups[i] = Group(i).Text;
			Assert.Equal(new string[] {"Level Resources", "Music Resources", "Sound Resources",
				"Graphics Resources", "Script Resources"}, groups);
		}

		[Fact]
		public void NewProjectTakesTheNameAndGameAndRefusesNoGame()
		{
			List<string> messages = new List<string>();
			string title = null;
			// New Project first shows a message box; answering Yes lets it go on to the project
			// dialog.
			myDriver.ExpectMessage(DialogResult.Yes, messages);
			myDriver.Expect<frmNewProject>(delegate(frmNewProject project)
			{
				title = project.Text;
				// Only a name is given, so OK is refused with a message and the project dialog
				// opens again.
				DialogDriver.Field<TextBox>(project, "txtProjName").Text = "Hell Keep";
				DialogDriver.Click(project, "cmdOk");
			});
			myDriver.ExpectMessage(DialogResult.OK, messages);
			// The second answer sets only the game, so the name asserted below must carry over
			// from the first attempt.
			myDriver.Expect<frmNewProject>(delegate(frmNewProject project)
			{
				DialogDriver.Field<ComboBox>(project, "cmbGame").SelectedItem = "Hexen";
				DialogDriver.Click(project, "cmdOk");
			});

			Press("menuItem6");

			Assert.Equal("New Project", title);
			// messages[0] is the question answered Yes; index 1 is the refusal.
			Assert.Equal("You must select a game for the project!", messages[1]);
			Assert.Equal("Hell Keep", Tree.Nodes[0].Text);
			Assert.Equal("Project: Hell Keep\nGame: Hexen", Info);
		}

		[Fact]
		public void AddedResourceShowsItsFileInTheInformationBox()
		{
			AddResource(Sounds, @"C:\mods\map01.wad", "Boom");

			Tree.SelectedNode = Group(Sounds).Nodes[0];
			Assert.Equal("Boom", Tree.SelectedNode.Text);
			// The lines differ in their separators: \r\n after the filename and \n before the full
			// path. The assertions pin both exactly.
			Assert.Contains("Filename: map01.wad\r\nResource type: Sound", Info);
			Assert.EndsWith("Full Path:\n" + @"C:\mods\map01.wad", Info);
		}

		[Fact]
		public void CancelledAddLeavesTheProjectAsItWas()
		{
			// Cancel from a filled-in add dialog must leave neither a resource nor a tree node
			// behind.
			ExpectAddResource(@"C:\mods\d_e1m1.mid", "E1M1", "Hangar", delegate(frmAddResource adder)
			{
				DialogDriver.Click(adder, "cmdCancel");
			});
			Tree.SelectedNode = Group(Music);
			Press("cmdAdd");

			Assert.Equal(0, Project.ResourceCount);
			Assert.Empty(Group(Music).Nodes);
		}

		[Fact]
		public void AddRefusesMissingDescriptionAndMissingPk3Folder()
		{
			List<string> messages = new List<string>();
			// An empty description is refused with a message, and the add dialog opens again.
			ExpectAddResource(@"C:\mods\map01.wad", "MAP01", "", delegate(frmAddResource adder)
			{
				DialogDriver.Click(adder, "cmdOk");
			});
			myDriver.ExpectMessage(DialogResult.OK, messages);
			myDriver.Expect<frmAddResource>(delegate(frmAddResource adder)
			{
				DialogDriver.Field<TextBox>(adder, "txtDescription").Text = "First map";
				// Putting the resource in a PK3 without picking a /Data folder is the second
				// refusal.
				DialogDriver.Field<CheckBox>(adder, "chkInPk3").Checked = true;
				DialogDriver.Click(adder, "cmdOk");
			});
			myDriver.ExpectMessage(DialogResult.OK, messages);
			myDriver.Expect<frmAddResource>(delegate(frmAddResource adder)
			{
				// Cancel ends the loop, so exactly two messages arrive and nothing is added.
				DialogDriver.Click(adder, "cmdCancel");
			});
			Tree.SelectedNode = Group(Levels);
			Press("cmdAdd");

			Assert.Equal(new string[] {"You must enter a description for this resource!",
				"You must specify where in the /Data section of the PK3\nyou want this resource to go!"},
				messages.ToArray());
			Assert.Equal(0, Project.ResourceCount);
		}

		[Fact]
		public void MusicFormatIsChosenWhenAddedAndWhenEdited()
		{
			// Starts on MP3 so that reading MIDI below proves the format dialog itself offered
			// MIDI.
			EnumTypes.MusicFormat offered = EnumTypes.MusicFormat.Music_MP3;
			// A forward-slash path, so the file name has to be split on '/' as well as '\'.
			ExpectAddResource("/home/doomer/d_e1m1.mid", "E1M1", "Hangar", delegate(frmAddResource adder)
			{
				DialogDriver.Click(adder, "cmdOk");
			});
			// Adding to the music group opens the format dialog after the add dialog closes.
			myDriver.Expect<frmEditMusicResource>(delegate(frmEditMusicResource format)
			{
				offered = format.ChangedMusicFormat;
				DialogDriver.Field<RadioButton>(format, "radMP3").Checked = true;
				DialogDriver.Click(format, "cmdOk");
			});
			Tree.SelectedNode = Group(Music);
			Press("cmdAdd");
			Tree.SelectedNode = Group(Music).Nodes[0];
			Assert.Equal(EnumTypes.MusicFormat.Music_MIDI, offered);
			Assert.Contains("Format: Mp3", Info);

			// On edit the format dialog comes before the resource editor. The driver answers only
			// the head of its queue, so these two must stay in this order.
			myDriver.Expect<frmEditMusicResource>(delegate(frmEditMusicResource format)
			{
				offered = format.ChangedMusicFormat;
				DialogDriver.Field<RadioButton>(format, "radMOD").Checked = true;
				DialogDriver.Click(format, "cmdOk");
			});
			myDriver.Expect<frmEditResource>(delegate(frmEditResource editor)
			{
				DialogDriver.Click(editor, "cmdCancel");
			});
			Press("cmdEdit");
			Tree.SelectedNode = Group(Music).Nodes[0];

			// MP3 here shows that the edit opened on the format stored by the add.
			Assert.Equal(EnumTypes.MusicFormat.Music_MP3, offered);
			Assert.Contains("Format: Trakker", Info);
		}

		[Fact]
		public void EditResourceLoadsAndWritesBackThePathAndPk3Folder()
		{
			ExpectAddResource(@"C:\mods\stone.png", "Stone", "Wall", delegate(frmAddResource adder)
			{
				DialogDriver.Field<CheckBox>(adder, "chkInPk3").Checked = true;
				DialogDriver.Field<ComboBox>(adder, "cmbData").SelectedItem = "Textures";
				DialogDriver.Click(adder, "cmdOk");
			});
			// Group 3 is Graphics Resources, which has no constant in ProgramTest.
			Tree.SelectedNode = Group(3);
			Press("cmdAdd");
			Tree.SelectedNode = Group(3).Nodes[0];
			Assert.Contains("Location in PK3: /Data/Textures", Info);

			string shownPath = null;
			object shownData = null;
			myDriver.Expect<frmEditResource>(delegate(frmEditResource editor)
			{
				// The editor must show the full path and the chosen /Data folder before they are
				// changed.
				shownPath = DialogDriver.Field<TextBox>(editor, "txtPath").Text;
				shownData = DialogDriver.Field<ComboBox>(editor, "cmbData").SelectedItem;
				DialogDriver.Field<TextBox>(editor, "txtPath").Text = @"D:\hud\bar.png";
				DialogDriver.Field<RadioButton>(editor, "radDefs").Checked = true;
				DialogDriver.Field<ComboBox>(editor, "cmbDefs").SelectedItem = "HUD";
				DialogDriver.Click(editor, "cmdOk");
			});
			Press("cmdEdit");
			Assert.Equal(@"C:\mods\stone.png", shownPath);
			Assert.Equal("Textures", shownData);

			bool defsChosen = false;
			object shownDefs = null;
			// Queued before the reselect and press below; the second edit only reads the switched
			// choice and cancels.
			myDriver.Expect<frmEditResource>(delegate(frmEditResource editor)
			{
				defsChosen = DialogDriver.Field<RadioButton>(editor, "radDefs").Checked;
				shownDefs = DialogDriver.Field<ComboBox>(editor, "cmbDefs").SelectedItem;
				DialogDriver.Click(editor, "cmdCancel");
			});
			Tree.SelectedNode = Group(3).Nodes[0];
			Assert.Contains("Filename: bar.png", Info);
			Assert.Contains("Location in PK3: /Defs/HUD", Info);
			Press("cmdEdit");
			Assert.True(defsChosen);
			Assert.Equal("HUD", shownDefs);
			// Moving to /Defs leaves the stored /Data type at NONE.
			Assert.Equal(EnumTypes.VFSDataTypes.NONE, Project.at(0).VFSDataType);
		}

		[Fact]
		public void RightClickDeleteSelectsTheProjectRoot()
		{
			AddResource(Sounds, @"C:\snd\pistol.wav", "Pistol");
			AddResource(Sounds, @"C:\snd\shotgun.wav", "Shotgun");
			List<string> messages = new List<string>();
			myDriver.ExpectMessage(DialogResult.Yes, messages);
			Tree.SelectedNode = Group(Sounds).Nodes[0];

			// menuItem13 is the tree's right-click delete; it removes the selected Pistol.
			Press("menuItem13");

			Assert.Equal("Shotgun", Project.at(0).Name);
			Assert.Equal(1, Project.ResourceCount);
			// After the delete the root is selected, so only Edit stays enabled.
			Assert.Same(Tree.Nodes[0], Tree.SelectedNode);
			Assert.StartsWith("Project: New Project", Info);
			Assert.False(Enabled("cmdDelete") || Enabled("cmdAdd") || Enabled("cmdLaunch"));
			Assert.True(Enabled("cmdEdit"));
		}

		[Fact]
		public void EditProjectIsTitledEditProjectName()
		{
			string title = null;
			// Edit on the root reuses the new project dialog under another title, with no
			// confirmation first.
			myDriver.Expect<frmNewProject>(delegate(frmNewProject project)
			{
				title = project.Text;
				DialogDriver.Field<TextBox>(project, "txtProjName").Text = "Renamed";
				DialogDriver.Field<ComboBox>(project, "cmbGame").SelectedItem = "Heretic";
				DialogDriver.Click(project, "cmdOk");
			});
			Tree.SelectedNode = Tree.Nodes[0];

			Press("cmdEdit");

			Assert.Equal("Edit Project Name", title);
			Assert.Equal("Project: Renamed\nGame: Heretic", Info);
		}

		[Fact]
		public void SavedProjectOpensAgainAndSaveWritesTheOpenedFile()
		{
			// A unique temporary .dpf file, deleted at the end of the test.
			string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dpf");
			AddResource(Levels, @"C:\mods\map01.wad", "MAP01");
			myDriver.Expect<Form>(delegate(Form dialog) { chooseFile(dialog, saved); });
			// menuItem8 asks for a file, and the file chosen holds only MAP01.
			Press("menuItem8");
			AddResource(Levels, @"C:\mods\map02.wad", "MAP02");
			Assert.Equal(2, Project.ResourceCount);

			myDriver.Expect<Form>(delegate(Form dialog) { chooseFile(dialog, saved); });
			// menuItem11 opens the file again, which drops MAP02 because it was added after the
			// save.
			Press("menuItem11");

			Assert.Equal(1, Project.ResourceCount);
			Assert.Equal("MAP01", Group(Levels).Nodes[0].Text);
			Assert.Equal(@"C:\mods\map01.wad", Project.at(0).FullPath);

			AddResource(Levels, @"C:\mods\map03.wad", "MAP03");
			// No dialog is expected here. Save writes to the file just opened, and reopening that
			// file shows MAP03 in it.
			Press("menuItem7");
			myDriver.Expect<Form>(delegate(Form dialog) { chooseFile(dialog, saved); });
			Press("menuItem11");
			File.Delete(saved);

			Assert.Equal("MAP03", Project.at(1).Name);
		}

		[Fact]
		public void SaveAfterANewProjectAsksForAFile()
		{
			string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dpf");
			// The project is saved to a file before New Project replaces it.
			myDriver.Expect<Form>(delegate(Form dialog) { chooseFile(dialog, saved); });
			Press("menuItem8");
			List<string> messages = new List<string>();
			myDriver.ExpectMessage(DialogResult.Yes, messages);
			myDriver.Expect<frmNewProject>(delegate(frmNewProject project)
			{
				DialogDriver.Field<TextBox>(project, "txtProjName").Text = "Hell Keep";
				DialogDriver.Field<ComboBox>(project, "cmbGame").SelectedItem = "Hexen";
				DialogDriver.Click(project, "cmdOk");
			});
			Press("menuItem6");

			string title = null;
			myDriver.Expect<Form>(delegate(Form dialog)
			{
				title = dialog.Text;
				DialogDriver.Find<Button>(dialog, delegate(Button button)
				{
					return button.Text == "Cancel";
				}).PerformClick();
			});
			myDriver.ExpectMessage(DialogResult.OK, messages);
			// After New Project, Save asks for a file again instead of reusing the earlier one.
			// Cancelling gives messages[1], after the confirmation in messages[0].
			Press("menuItem7");
			File.Delete(saved);

			Assert.Equal("Save a DEPOT project file as...", title);
			Assert.Equal("File NOT saved.", messages[1]);
		}

		[Fact]
		public void FileErrorsAreShownAndNeitherTheProjectNorItsFileIsLost()
		{
			string saved = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".dpf");
			string notes = Path.GetTempFileName();
			File.WriteAllText(notes, "Map ideas");
			AddResource(Levels, @"C:\mods\map01.wad", "MAP01");
			myDriver.Expect<Form>(delegate(Form dialog) { chooseFile(dialog, saved); });
			Press("menuItem8");
			List<string> messages = new List<string>();
			// Holding the file open for reading, with only read sharing, makes every write to it
			// fail until the block ends.
			using (new FileStream(saved, FileMode.Open, FileAccess.Read, FileShare.Read))
			{
				myDriver.ExpectMessage(DialogResult.OK, messages);
				// Save reuses the remembered file without a dialog and reports the failure.
				Press("menuItem7");
				myDriver.Expect<Form>(delegate(Form dialog) { chooseFile(dialog, saved); });
				// Save As to the locked file shows two messages; only the second, messages[2], is
				// asserted.
				myDriver.ExpectMessage(DialogResult.OK, messages);
				myDriver.ExpectMessage(DialogResult.OK, messages);
				Press("menuItem8");
			}

			// notes holds plain text, not a project. The file name box is found by its .dpf text
			// and overwritten with this path.
			myDriver.Expect<Form>(delegate(Form dialog) { chooseFile(dialog, notes); });
			myDriver.ExpectMessage(DialogResult.OK, messages);
			Press("menuItem11");
			// After the failed open, this Save asks for no file, and both the loaded project and
			// the text in notes must survive it.
			Press("menuItem7");
			string kept = File.ReadAllText(notes);
			File.Delete(notes);
			File.Delete(saved);

			Assert.StartsWith("File cannot be saved!", messages[0]);
			Assert.StartsWith("File cannot be saved!", messages[2]);
			Assert.StartsWith("File cannot be opened!", messages[3]);
			Assert.Equal("MAP01", Project.at(0).Name);
			Assert.Equal("Map ideas", kept);
		}

		private static void chooseFile(Form dialog, string file)
		{
			DialogDriver.Find<ComboBox>(dialog, delegate(ComboBox box)
			{
				return box.Text.EndsWith(".dpf");
			}).Text = file;
			DialogDriver.Find<Button>(dialog, delegate(Button button)
			{
				return button.Text == "Save" || button.Text == "Open";
			}).PerformClick();
		}

		[Fact]
		public void LaunchNeedsAnApplicationAndStartsItOnTheResource()
		{
			// An empty temporary file that the launched shell writes into.
			string output = Path.GetTempFileName();
			AddResource(Sounds, @"C:\snd\pistol.wav", "Pistol");
			Tree.SelectedNode = Group(Sounds).Nodes[0];
			List<string> messages = new List<string>();
			myDriver.ExpectMessage(DialogResult.OK, messages);
			Press("cmdLaunch");
			Assert.StartsWith("You have not set an application for Sound Resources yet!", messages[0]);

			myDriver.Expect<frmLaunchPreferences>(delegate(frmLaunchPreferences prefs)
			{
				DialogDriver.Field<TextBox>(prefs, "txtSound").Text = "/bin/sh";
				// sh -c runs the quoted script with the next argument as $0. Once %f is replaced,
				// the script echoes the resource's full path into output.
				DialogDriver.Field<TextBox>(prefs, "txtSoundArgs").Text =
					"-c \"echo $0 > " + output + "\" \"%f\"";
				DialogDriver.Click(prefs, "cmdOk");
			});
			Press("menuItem19");
			Press("cmdLaunch");
			string launched = File.ReadAllText(output).Trim();
			File.Delete(output);

			Assert.Equal(@"C:\snd\pistol.wav", launched);
		}

		[Fact]
		public void LaunchApplicationsAreKeptInDepotRc()
		{
			myDriver.Expect<frmLaunchPreferences>(delegate(frmLaunchPreferences prefs)
			{
				DialogDriver.Field<TextBox>(prefs, "txtLevel").Text = "/usr/games/doom";
				DialogDriver.Field<TextBox>(prefs, "txtLevelArgs").Text = "-file \"%f\"";
				DialogDriver.Click(prefs, "cmdOk");
			});
			Press("menuItem19");
			// Closing this window and starting a new one shows that the choices survive in
			// depot.rc.
			myMain.Close();

			myMain = new frmMain();
			myMain.Show();
			LaunchPreferences loaded = DialogDriver.Field<LaunchPreferences>(myMain, "launchPrefs");
			Assert.Equal("/usr/games/doom", loaded.LevelApp);
			Assert.Equal("-file \"%f\"", loaded.LevelCommand);
		}

		[Fact]
		public void UnreadablePreferencesAreReportedAndWrittenAfresh()
		{
			myMain.Close();
			// The window is closed first so that the unreadable file is in place before the next
			// start reads it.
			File.WriteAllText(Path.Combine(Application.StartupPath, "depot.rc"), "not preferences");
			List<string> messages = new List<string>();
			// The message appears while the new window is built or shown, inside a modal loop, so
			// it is queued first.
			myDriver.ExpectMessage(DialogResult.OK, messages);
			myMain = new frmMain();
			myMain.Show();
			Assert.Equal("New Project", Tree.Nodes[0].Text);
			myMain.Close();

			// A second start reports nothing, so the unreadable file was replaced by a readable
			// one.
			myMain = new frmMain();
			myMain.Show();
			Assert.StartsWith("Cannot open the user preferences!", Assert.Single(messages));
		}

		[Fact]
		public void AboutNamesTheProgramAndOkReturns()
		{
			string shown = null;
			myDriver.Expect<frmAbout>(delegate(frmAbout about)
			{
				shown = DialogDriver.Field<Label>(about, "lblAbout").Text;
				DialogDriver.Click(about, "cmdOk");
			});

			Press("menuItem4");

			Assert.Equal("DEPOT: Doom Engine Project Organization Tool", shown);
		}
	}
}
