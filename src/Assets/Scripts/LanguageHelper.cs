/*
 * Looks up a localised string and, for Arabic ("ar") or Persian ("fa"), passes it through
 * ArabicFixer.Fix before returning it.
 */
using UnityEngine;

public static class LanguageHelper {

	public static string GetTextValue(string s)
	{
		string r = SmartLocalization.LanguageManager.Instance.GetTextValue(s);
		if (PlayerPrefs.GetString("language").Equals("ar") ||PlayerPrefs.GetString("language").Equals("fa")  )
			r = ArabicSupport.ArabicFixer.Fix(r);
		
		return r;
	}
}
