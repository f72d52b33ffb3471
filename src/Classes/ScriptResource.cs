/*
 * Script resource. After the base constructor runs, it sets Type to Res_Script and defaults
 * ScriptType to Script_DED.
 */
using System;

namespace DEPOT.Classes
{
	/// <summary>
	/// Holds data for all scripts
	/// </summary>
	[Serializable] public class ScriptResource : Resource
	{
		private EnumTypes.ScriptType myScriptType;
		public ScriptResource()
		{
			Type = EnumTypes.ResourceTypes.Res_Script;
			ScriptType = EnumTypes.ScriptType.Script_DED;
		}
		public EnumTypes.ScriptType ScriptType
		{
			get { return myScriptType; }
			set { myScriptType = value; }
		}
	}
}
