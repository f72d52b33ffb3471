using System;

namespace DEPOT.Classes
{
	/// <summary>
	/// Holds data for all music resources.
	/// These include MIDIs, MODs and MP3s.
	/// </summary>
	[Serializable] public class MusicResource : Resource
	{
		private EnumTypes.MusicFormat myFormat;

		/// <summary>
		/// Type is fixed to music; the format defaults to MIDI until set.
		/// </summary>
		public MusicResource()
		{                                       
			Type = EnumTypes.ResourceTypes.Res_Music;
			Format = EnumTypes.MusicFormat.Music_MIDI;
		}

		/// <summary>
		/// Kept separately from Type, which stays Res_Music for every format.
		/// </summary>
		public EnumTypes.MusicFormat Format
		{
			get { return myFormat; }
			set { myFormat = value; }
		}
	}
}
