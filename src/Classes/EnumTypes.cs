/*
 * Groups the enums that classify resources, target games, virtual file system folders, definition
 * categories, music formats and script kinds.
 */
using System;

namespace DEPOT.Classes
{
	/// <summary>
	/// Holds enumerated types used in DEPOT
	/// </summary>
	[Serializable] public sealed class EnumTypes
	{
		/// <summary>
		/// Res_Sound is the first member and so has value 0. A Resource whose Type is never
		/// assigned reports Res_Sound.
		/// </summary>
		public enum ResourceTypes {
			Res_Sound,
			Res_Level,
			Res_Music,
			Res_Graphics,
			Res_Script
		};
				
		public enum GameType {
			Game_Doom1,
			Game_Doom2,
			Game_Plutonia,
			Game_TNT,
			Game_Hexen,
			Game_Heretic	
		};

		public enum VFSDataTypes
		{
			Root,
			Fonts,
			KeyMaps,
			DetailTextures,
			Flats,
			LightMaps,
			Masks,
			Models,
			Music,
			Patches,
			Textures,
			NONE
		};
		
		public enum VFSDefTypes
		{
			Other,
			Models,
			Actors,
			Decor,
			HUD,
			Items,
			NONE
		};

		public enum MusicFormat
		{
			Music_MIDI,
			Music_MOD,
			Music_MP3
		};

		public enum ScriptType
		{
			Script_DED,
			Script_ACS,
			Script_FS
		};
	}
}
