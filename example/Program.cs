// The example host: plays the host's part (scenes, frames, the player's input) for the game's
// scripts. Each argument is a step; see the README.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

public static class Host
{
	public static string TimeUrl;
	public static string PayUrl;

	public static void Main(string[] args)
	{
		foreach (string step in args)
			Step(step);
	}

	// Starts the time and pay record servers on 127.0.0.1 and gives the engine its scenes, once.
	public static void Start()
	{
		if (TimeUrl != null)
			return;
		TimeUrl = TimeServer.Start();
		PayUrl = PayServer.Start();
		Engine.SceneBuilder = Scenes.Build;
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame(0.1f);
	}

	public static void Step(string step)
	{
		Start();
		Console.WriteLine("> " + step);
		int colon = step.IndexOf(':');
		string verb = step.Substring(0, colon);
		string rest = step.Substring(colon + 1);
		int equals = rest.IndexOf('=');
		string target = equals < 0 ? rest : rest.Substring(0, equals);
		string value = equals < 0 ? null : rest.Substring(equals + 1);
		switch (verb)
		{
			case "load":
				Engine.LoadLevel(rest);
				break;
			case "frames":
				Frames(int.Parse(rest));
				PrintScreen();
				break;
			case "click":
				GameObject button = GameObject.Find(rest);
				if (button != null)
					button.SendMessage("OnClick");
				else
					GUI.clicked = rest;
				break;
			case "drag":
				Input.leftButtonHeld = true;
				Input.mousePosition = new Vector3(0f, 0f, 0f);
				Frames(1);
				Input.mousePosition = new Vector3(float.Parse(rest, CultureInfo.InvariantCulture), 0f, 0f);
				Frames(1);
				Input.leftButtonHeld = false;
				break;
			case "send":
				string[] names = target.Split('.');
				GameObject receiver = GameObject.Find(names[0]);
				MethodInfo method = receiver.GetComponents().Select(c => Engine.FindMethod(c.GetType(), names[1])).First(m => m != null);
				ParameterInfo[] parameters = method.GetParameters();
				receiver.SendMessage(names[1], value == null || parameters.Length == 0 ? null : Parse(value, parameters[0].ParameterType));
				break;
			case "set":
				Set(target, value);
				break;
			case "get":
				string[] parts = target.Split('.');
				Console.WriteLine(target + " = " + Show(FindType(parts[0]).GetField(parts[1]).GetValue(null)));
				break;
			case "call":
				string[] call = target.Split('.');
				MethodInfo function = FindType(call[0]).GetMethod(call[1], BindingFlags.Public | BindingFlags.Static);
				ParameterInfo[] inputs = function.GetParameters();
				string[] texts = value == null ? new string[0] : value.Split(',');
				object[] arguments = inputs.Length == 1 && inputs[0].ParameterType == typeof(string[])
					? new object[] { texts }
					: inputs.Select((p, i) => Parse(texts[i], p.ParameterType)).ToArray();
				object result = function.Invoke(null, arguments);
				if (function.ReturnType != typeof(void))
					Console.WriteLine(target + " -> " + Show(result));
				break;
			default:
				throw new ArgumentException("unknown step " + step);
		}
	}

	// Class.Field, Class.Field[i], Class.Field[i,j], or OBJECT.Component.field.
	private static void Set(string target, string value)
	{
		Match index = Regex.Match(target, @"^(.*)\[(\d+)(?:,(\d+))?\]$");
		string path = index.Success ? index.Groups[1].Value : target;
		string[] names = path.Split('.');
		object owner = null;
		FieldInfo field;
		if (names.Length == 3)
		{
			owner = GameObject.Find(names[0]).GetComponents().First(c => c.GetType().Name == names[1]);
			field = owner.GetType().GetField(names[2]);
		}
		else
			field = FindType(names[0]).GetField(names[1]);
		if (!index.Success)
		{
			field.SetValue(owner, Parse(value, field.FieldType));
			return;
		}
		Array array = (Array)field.GetValue(owner);
		object element = Parse(value, array.GetType().GetElementType());
		if (index.Groups[3].Success)
			array.SetValue(element, int.Parse(index.Groups[2].Value), int.Parse(index.Groups[3].Value));
		else
			array.SetValue(element, int.Parse(index.Groups[2].Value));
	}

	private static Type FindType(string name)
	{
		Assembly[] assemblies = { typeof(BigMapControler).Assembly, typeof(Engine).Assembly };
		return assemblies.SelectMany(a => a.GetTypes()).First(t => t.Name == name);
	}

	private static object Parse(string text, Type type)
	{
		if (type == typeof(string[]))
			return text.Split(',');
		if (type == typeof(string) || type == typeof(object))
			return text;
		return Convert.ChangeType(text, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
	}

	private static string Show(object value)
	{
		if (value is string || !(value is System.Collections.IEnumerable))
			return value is Component ? ((Component)value).gameObject.name
				: value is GameObject ? ((GameObject)value).name : Convert.ToString(value, CultureInfo.InvariantCulture);
		return "[" + string.Join(", ", ((System.Collections.IEnumerable)value).Cast<object>().Select(Show)) + "]";
	}

	// Each active object's name and position, and its components' public values.
	public static void PrintScreen()
	{
		foreach (GameObject go in Engine.ActiveObjects())
		{
			string indent = "";
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				indent += "  ";
			Console.WriteLine(indent + go.name + " " + go.transform.position);
			foreach (Component c in go.GetComponents())
			{
				if (c is Transform)
					continue;
				string line = indent + "  " + c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : "");
				SkeletonAnimation spine = c as SkeletonAnimation;
				if (spine != null && spine.state.GetCurrent(0) != null)
					line += " playing=" + spine.state.GetCurrent(0).Animation.Name;
				foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					if (field.DeclaringType.Namespace == null && field.FieldType.Namespace != "Spine")
						line += " " + field.Name + "=" + Show(field.GetValue(c));
				Console.WriteLine(line);
			}
		}
	}
}
