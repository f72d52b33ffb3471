using System;
using System.Collections;
using System.Runtime.Serialization;

namespace DEPOT.Classes
{
	/// <summary>
	/// Lets an opened project file make only DEPOT's own classes and the list that holds its
	/// resources; any other type in the file is refused before it is made.
	/// </summary>
	public class ProjectBinder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			if (typeName == typeof(ArrayList).FullName)
				return typeof(ArrayList);
			Type bound = typeof(DepotProject).Assembly.GetType(typeName);
			if (bound == null || bound.Namespace != typeof(DepotProject).Namespace)
				throw new SerializationException("A project file cannot hold " + typeName + "!");
			return bound;
		}
	}
}
