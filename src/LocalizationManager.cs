using System.Collections.Generic;

public static class LocalizationManager
{
	private static Dictionary<string, string> strings = new Dictionary<string, string>
	{
		{ "tutor_lvl_01_01", "Builder {0}, tap both resources to gather them" },
	};

	public static string GetLocalizedString(string key)
	{
		return strings[key];
	}
}
