using UnityEngine;

public class ScriptObject
{
	public static bool GlobleScriptInit = false;
}
