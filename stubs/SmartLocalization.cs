// A small working replacement for the SmartLocalization asset: one key=value file a language,
// Languages/CODE.txt beside the program, and the system's language from the process's culture.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace SmartLocalization
{
	public class SmartCultureInfo
	{
		public string languageCode;
	}

	public class LanguageManager
	{
		static LanguageManager instance;
		Dictionary<string, string> texts = new Dictionary<string, string>();

		public static LanguageManager Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new LanguageManager();
					instance.ChangeLanguage("en");
				}
				return instance;
			}
		}

		static string PathOf(string code) { return Path.Combine(System.AppContext.BaseDirectory, "Languages", code + ".txt"); }

		public bool IsLanguageSupported(string code) { return code != "" && File.Exists(PathOf(code)); }

		public SmartCultureInfo GetSupportedSystemLanguage()
		{
			string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
			return new SmartCultureInfo { languageCode = IsLanguageSupported(code) ? code : "en" };
		}

		public void ChangeLanguage(string code)
		{
			if (!IsLanguageSupported(code))
				return;
			texts.Clear();
			foreach (string line in File.ReadAllLines(PathOf(code)))
			{
				int i = line.IndexOf('=');
				if (i > 0)
					texts[line.Substring(0, i)] = line.Substring(i + 1);
			}
		}

		public string GetTextValue(string key)
		{
			string value;
			return texts.TryGetValue(key, out value) ? value : null;
		}
	}
}
