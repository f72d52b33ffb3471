using System;

namespace DEPOT.Classes
{
	/// <summary>
	/// Holds data for all graphic resources.
	/// </summary>
	[Serializable] public class GraphicsResource : Resource
	{
		/// <summary>
		/// Runs after the base constructor, so Type is fixed to graphics.
		/// </summary>
		public GraphicsResource()
		{
			Type = EnumTypes.ResourceTypes.Res_Graphics;
		}
	}
}
