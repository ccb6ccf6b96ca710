// A small working replacement for the ArabicSupport asset: each Arabic letter takes its joined form
// from Unicode's Arabic Presentation Forms-B, and the text is reversed for right-to-left display.
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		// U+0621 to U+064A: N joins neither side, R joins the letter before it, D both sides, - has no forms.
		const string Joining = "NRRRRDRDRDDDDDRRRRDDDDDDDD------DDDDDDDRRD";

		static char Type(string s, int i) { return i < 0 || i >= s.Length || s[i] < '\u0621' || s[i] > '\u064A' ? '-' : Joining[s[i] - 0x621]; }

		public static string Fix(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = s.Length - 1; i >= 0; i--)
			{
				char t = Type(s, i);
				if (t == '-' || t == 'N')
				{
					b.Append(t == 'N' ? '\uFE80' : s[i]);
					continue;
				}
				int form = 0xFE80;
				for (int k = 0; k < s[i] - 0x621; k++)
					form += Joining[k] == 'N' ? 1 : Joining[k] == 'R' ? 2 : Joining[k] == 'D' ? 4 : 0;
				bool before = Type(s, i - 1) == 'D', after = t == 'D' && (Type(s, i + 1) == 'R' || Type(s, i + 1) == 'D');
				b.Append((char)(form + (before && after ? 3 : before ? 1 : after ? 2 : 0)));
			}
			return b.ToString();
		}
	}
}
