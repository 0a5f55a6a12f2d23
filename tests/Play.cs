using UnityEngine;

// Drives the example host as the player would, and reads what the screen shows.
static class Play
{
	public static void Steps(params string[] steps)
	{
		foreach (string step in steps)
			Host.Step(step);
	}

	public static T Get<T>(string objectName)
	{
		return GameObject.Find(objectName).GetComponentInChildren<T>();
	}

	public static string Animation(string objectName)
	{
		return Get<SkeletonAnimation>(objectName).state.GetCurrent(0).Animation.Name;
	}
}
