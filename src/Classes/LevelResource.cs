using System;

namespace DEPOT.Classes
{
	/// <summary>
	/// Holds data for all levels.
	/// </summary>
	[Serializable] public class LevelResource : Resource
	{
		/// <summary>
		/// Runs after the base constructor, so Type is fixed to level.
		/// </summary>
		public LevelResource()
		{
			Type = EnumTypes.ResourceTypes.Res_Level;
		}
	}
}
