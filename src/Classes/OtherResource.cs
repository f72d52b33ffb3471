using System;

namespace DEPOT.Classes
{
	/// <summary>
	/// Holds data for miscellanious resources.
	/// Used for .wad, .bsp, etc.
	/// </summary>
	[Serializable] public class OtherResource : Resource
	{
		/// <summary>
		/// Sets no Type, so it reports Res_Sound.
		/// </summary>
		public OtherResource()
		{
		}
	}
}
