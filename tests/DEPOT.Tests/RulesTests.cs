/*
 * Checks rules that need no main window: the bounds of at, the game that each entry in the new
 * project list maps to, and that PathTool splits paths so that a joined FullPath splits back the
 * same way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DEPOT.Classes;
using DEPOT.Forms;
using UsefulTools.PathTools;
using Xunit;

namespace DEPOT.Tests
{
	public class RulesTests
	{
		[Fact]
		public void AtRefusesIndexesOutsideTheResources()
		{
			DepotProject project = new DepotProject();
			project.addResource(new LevelResource());

			// With one resource only index 0 is valid. Assert.Throws wants exactly Exception, so a
			// subclass thrown here would fail the test.
			Assert.Throws<Exception>(delegate { project.at(-1); });
			Assert.Throws<Exception>(delegate { project.at(1); });
			Assert.Equal(EnumTypes.ResourceTypes.Res_Level, project.at(0).Type);
		}

		[Fact]
		public void GameTypeMapsEveryGameTheListOffers()
		{
			frmNewProject newProject = new frmNewProject();
			// Shown modeless, so nothing blocks and no driver is needed.
			newProject.Show();
			ComboBox games = DialogDriver.Field<ComboBox>(newProject, "cmbGame");
			List<EnumTypes.GameType> mapped = new List<EnumTypes.GameType>();
			foreach (object game in games.Items)
			{
				games.SelectedItem = game;
				mapped.Add(newProject.GameType);
			}
			newProject.Dispose();

			// The list order must match this enum order, with one entry per game.
			Assert.Equal(new EnumTypes.GameType[] {EnumTypes.GameType.Game_Doom1,
				EnumTypes.GameType.Game_Doom2, EnumTypes.GameType.Game_Plutonia,
				EnumTypes.GameType.Game_TNT, EnumTypes.GameType.Game_Heretic,
				EnumTypes.GameType.Game_Hexen}, mapped.ToArray());
		}

		[Fact]
		public void PathToolSplitsSlashPathsAndBareNamesSoFullPathSplitsTheSame()
		{
			Assert.Equal("/home/doomer", PathTool.GetPathFromString("/home/doomer/d_e1m1.mid"));
			Assert.Equal("d_e1m1.mid", PathTool.GetFilenameFromString("/home/doomer/d_e1m1.mid"));

			Resource bare = new SoundResource();
			bare.Path = PathTool.GetPathFromString("pistol.wav");
			bare.Filename = PathTool.GetFilenameFromString("pistol.wav");
			Assert.Equal("", bare.Path);
			Assert.Equal("pistol.wav", bare.Filename);
			// A resource with an empty path still splits from its FullPath into an empty path and
			// the bare name.
			Assert.Equal("", PathTool.GetPathFromString(bare.FullPath));
			Assert.Equal("pistol.wav", PathTool.GetFilenameFromString(bare.FullPath));
		}
	}
}
