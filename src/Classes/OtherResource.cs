namespace DEPOT.Classes
{
	/// <summary>
	/// Holds data for miscellanious resources.
	/// Used for .wad, .bsp, etc.
	/// </summary>
	public class OtherResource : Resource
	{
		/// <summary>
		/// Sets no Type, so it reports Res_Sound. This class is not marked Serializable.
		/// </summary>
		public OtherResource()
		{
		}
	}
}
