// Replacement for the remote-config client: reads the game parameters from the plain key=value file
// StreamingAssets/GameConfig.txt that ships with the game.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class GCCconfigsHandler
{
	public static string version_congig_save;
	static Dictionary<string, string> parameters = new Dictionary<string, string>();

	public static void GCCConfigs()
	{
		parameters.Clear();
		foreach (var line in File.ReadAllLines(Path.Combine(Application.streamingAssetsPath, "GameConfig.txt")))
		{
			int eq = line.IndexOf('=');
			if (eq > 0 && !line.StartsWith("#"))
				parameters[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
		}
		version_congig_save = parameters["version"];
	}

	public static float GetParamConfigFloat(string name)
	{
		return float.Parse(parameters[name], CultureInfo.InvariantCulture);
	}

	public static int GetParamConfigToInt(string name)
	{
		return (int)GetParamConfigFloat(name);
	}
}
