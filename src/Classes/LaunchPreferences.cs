/*
 * Stores an application and a command string for each of five resource kinds: level, music, sound,
 * graphics and script. That makes ten independent string properties with plain getters and
 * setters. The class never combines an App with its Command or checks either value, and setters
 * accept null. Being marked Serializable, all ten fields are included whenever an instance is
 * serialized.
 */
using System;

namespace DEPOT.Classes
{
	/// <summary>
	/// Holds application launching information.
	/// </summary>
	[Serializable] public class LaunchPreferences
	{
		/// <summary>
		/// Each kind has one App field and one Command field, and nothing ties the two together.
		/// </summary>
		private string myLevelApp;
		private string myLevelCommand;

		private string myMusicApp;
		private string myMusicCommand;

		private string mySoundApp;
		private string mySoundCommand;

		private string myGraphicsApp;
		private string myGraphicsCommand;

		private string myScriptApp;
		private string myScriptCommand;		
		/// <summary>
		/// Every property starts as an empty string, so reading any of them on a new instance gives
		/// "" rather than null.
		/// </summary>
		public LaunchPreferences()
		{
			LevelApp = "";
			MusicApp = "";
			SoundApp = "";
			GraphicsApp = "";
			ScriptApp = "";

			LevelCommand = "";
			MusicCommand = "";
			SoundCommand = "";
			GraphicsCommand = "";
			ScriptCommand = "";
		}
		
		#region Property Pumpers
		public string LevelApp
		{
			get { return myLevelApp; }
			set { myLevelApp = value; }
		}

		public string MusicApp
		{
			get { return myMusicApp; }
			set { myMusicApp = value; }
		}

		public string SoundApp
		{
			get { return mySoundApp; }
			set { mySoundApp = value; }
		}

		public string GraphicsApp
		{
			get { return myGraphicsApp; }
			set { myGraphicsApp = value; }
		}

		public string ScriptApp
		{
			get { return myScriptApp; }
			set { myScriptApp = value; }
		}		

		public string LevelCommand
		{
			get { return myLevelCommand; }
			set { myLevelCommand = value; }
		}

		public string MusicCommand
		{
			get { return myMusicCommand; }
			set { myMusicCommand = value; }
		}

		public string SoundCommand
		{
			get { return mySoundCommand; }
			set { mySoundCommand = value; }
		}

		public string GraphicsCommand
		{
			get { return myGraphicsCommand; }
			set { myGraphicsCommand = value; }
		}

		public string ScriptCommand
		{
			get { return myScriptCommand; }
			set { myScriptCommand = value; }
		}
		#endregion
	}
}
