// Stand-in for PlayerPrefsX, the community script over Unity's PlayerPrefs: the values live in
// memory for the run, as the phone's store.
using System.Collections.Generic;

public class PlayerPrefsX
{
	private static readonly Dictionary<string, object> store = new Dictionary<string, object>();

	public static void SetInt(string key, int value)
	{
		store[key] = value;
	}

	public static int GetInt(string key)
	{
		object value;
		return store.TryGetValue(key, out value) ? (int)value : 0;
	}

	public static void SetIntArray(string key, int[] value)
	{
		store[key] = (int[])value.Clone();
	}

	public static int[] GetIntArray(string key)
	{
		object value;
		return store.TryGetValue(key, out value) ? (int[])((int[])value).Clone() : new int[0];
	}

	public static bool HasKey(string key)
	{
		return store.ContainsKey(key);
	}

	public static void DeleteKey(string key)
	{
		store.Remove(key);
	}
}
