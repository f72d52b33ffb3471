/*
 * Keeps one project's name, target game and an ordered list of Resource objects in an ArrayList.
 * The constructor sets defaults, at() reads by index with its own bounds check, and resources are
 * appended or removed by position.
 */
using System;
using System.Collections;

namespace DEPOT.Classes
{
	/// <summary>
	/// Holds data for an entire DEPOT project.
	/// Includes project name, game, resources, etc.
	/// </summary>
	[Serializable] public class DepotProject
	{
		private string myName;
		private EnumTypes.GameType myGame;
		private ArrayList myResources;
		
		public DepotProject()
		{
			myResources = new ArrayList();
			Name = "New Project";
			Game = EnumTypes.GameType.Game_Doom1;
		}
		
		#region Property Pumpers
		public string Name
		{
			get { return myName; }
			set { myName = value; }
		}

		public int ResourceCount
		{
			get { return myResources.Count; }
		}

		public EnumTypes.GameType Game
		{
			get { return myGame; }
			set { myGame = value; }
		}
		#endregion

		#region Array Getters
		public Resource at(int num)
		{
			// Valid indices run from 0 to Count - 1. With three resources, 0 to 2 pass and 3 or -1
			// throw; an empty project rejects every index.
			if ((num < 0) || (num > myResources.Count - 1)) {
				throw new Exception("Array out of bounds in DEPOT.Classes.DepotProject.at()!");
			}
			// The cast holds because addResource accepts only Resource, including subclasses.
			return (Resource)myResources[num];
		}
		#endregion

		#region Array Manipulation
		public void addResource(Resource newResource)
		{
			myResources.Add(newResource);
		}
		
		public void removeResource(int index)
		{
			// There is no range check here, so RemoveAt throws for a bad index. Later resources
			// shift down one place.
			myResources.RemoveAt(index);
		}
		#endregion
	}
}
