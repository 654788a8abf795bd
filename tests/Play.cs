// Test helpers: each test starts the example's game afresh (the game's static state reset, a fresh
// engine, its own PlayerPrefs file), gives the player's commands and reads what they print.
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	/// <summary>Starts the example's game at the build index, with saved progress as key, value pairs.</summary>
	public static void Start(int scene, params object[] prefs)
	{
		Fresh(prefs);
		Scenes.Setup();
		Host.LoadScene(scene);
	}

	/// <summary>A fresh engine with no scenes and the game's static state reset, with saved progress.</summary>
	public static void Fresh(params object[] prefs)
	{
		string file = Path.Combine(Path.GetTempPath(), "sniper-tests-prefs.txt");
		File.Delete(file);
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", file);
		foreach (Type type in typeof(GameStatus).Assembly.GetTypes())
		{
			if (type.IsGenericTypeDefinition)
			{
				continue;
			}
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (!field.IsLiteral && !field.IsInitOnly)
				{
					field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
				}
			}
			if (type.TypeInitializer != null)
			{
				// The static initializer runs again through a call of its own (invoking it by
				// reflection does nothing once it has run).
				DynamicMethod rerun = new DynamicMethod("rerun", null, Type.EmptyTypes, type.Module, true);
				ILGenerator il = rerun.GetILGenerator();
				il.Emit(OpCodes.Call, type.TypeInitializer);
				il.Emit(OpCodes.Ret);
				rerun.Invoke(null, null);
			}
		}
		Host.Reset();
		for (int i = 0; i < prefs.Length; i += 2)
		{
			if (prefs[i + 1] is int)
			{
				PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
			}
			else
			{
				PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
			}
		}
	}

	/// <summary>Runs the commands, one a line, and returns what they printed.</summary>
	public static string Do(string commands)
	{
		StringWriter output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		try
		{
			foreach (string line in commands.Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
			{
				Commands.Execute(line);
			}
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}
}
