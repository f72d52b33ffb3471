/*
 * Base record for every project resource. It holds the file location split into Path and Filename,
 * a name, a description, the resource kind, a PK3 flag and two VFS categories. Subclass
 * constructors run after this one and set Type.
 */
using System;

namespace DEPOT.Classes
{
	/// <summary>
	/// Base class for all resources
	/// </summary>
	[Serializable] public class Resource
	{
		private string myPath;
		private string myFilename;
		private string myName;
		private string myDesc;
		private EnumTypes.ResourceTypes myType;
		private bool myGoesInPK3;

		private EnumTypes.VFSDataTypes myDataType;
		private EnumTypes.VFSDefTypes myDefType;

		/// <summary>
		/// Type is left at its default here, which is Res_Sound, the first member. Both VFS
		/// categories start as NONE.
		/// </summary>
		public Resource()
		{
			GoesInPK3 = false;
			VFSDataType = EnumTypes.VFSDataTypes.NONE;
			VFSDefType = EnumTypes.VFSDefTypes.NONE;
		}

		#region Property Pumpers
		public string Path
		{
			get { return myPath; }
			set { myPath = value; }
		}
		
		public string Filename
		{
			get { return myFilename; }
			set { myFilename = value; }
		}

		public string FullPath
		{
			// Joins the parts with a backslash and no checks. Path "maps" with Filename "e1m1.wad"
			// gives "maps\e1m1.wad". A Path ending in a backslash doubles it.
			get { return Path + "\\" + myFilename; }
		}
		
		public EnumTypes.VFSDataTypes VFSDataType
		{
			get { return myDataType; }
			set { myDataType = value; }
		}

		public EnumTypes.VFSDefTypes VFSDefType
		{
			get { return myDefType; }
			set { myDefType = value; }
		}
	
		public string Name
		{
			get { return myName; }
			set { myName = value; }
		}
		
		public string Description
		{
			get { return myDesc; }
			set { myDesc = value; }
		}
		
		public EnumTypes.ResourceTypes Type
		{
			get { return myType; }
			set { myType = value; }
		}
		
		public bool GoesInPK3
		{
			get { return myGoesInPK3; }
			set { myGoesInPK3 = value; }
		}
		#endregion		
	}
}
