// Replacement for Mad Level Manager, the level plug-in: the level select sets the arguments and
// the name of the level it loads, and the profile keeps each level's completion in PlayerPrefs.
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public static string arguments;
		public static string currentLevelName;
	}

	public static class MadLevelProfile
	{
		public static void SetCompleted(string levelName, bool completed)
		{
			PlayerPrefs.SetInt("level_" + levelName + "_completed", completed ? 1 : 0);
		}
	}
}
