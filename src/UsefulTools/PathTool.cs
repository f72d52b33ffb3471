using System;

namespace UsefulTools.PathTools
{
	/// <summary>
	/// Splits a typed path and filename into its two parts. Either '\' or '/' separates them,
	/// and the split is made at the last one, so Resource.FullPath joins them back again.
	/// </summary>
	public class PathTool
	{
		private static char[] mySeparators = new char[] {'\\', '/'};

		/// <summary>
		/// The text before the last separator, or an empty string when there is none.
		/// </summary>
		public static string GetPathFromString(string pathAndFilename)
		{
			int lastSeparator = pathAndFilename.LastIndexOfAny(mySeparators);
			if (lastSeparator < 0)
				return "";
			return pathAndFilename.Substring(0, lastSeparator);
		}

		/// <summary>
		/// The text after the last separator, or the whole text when there is none.
		/// </summary>
		public static string GetFilenameFromString(string pathAndFilename)
		{
			int lastSeparator = pathAndFilename.LastIndexOfAny(mySeparators);
			return pathAndFilename.Substring(lastSeparator + 1);
		}
	}
}
