using System;

namespace DEPOT.Classes
{
	/// <summary>
	/// Holds data for all sound resources.
	/// </summary>
	[Serializable] public class SoundResource : Resource
	{
		/// <summary>
		/// Runs after the base constructor, so Type is fixed to sound.
		/// </summary>
		public SoundResource()
		{
			Type = EnumTypes.ResourceTypes.Res_Sound;
		}
	}
}
