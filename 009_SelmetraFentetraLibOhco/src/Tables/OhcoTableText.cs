using System.Text;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Text held in table bytes: UTF-16 (Encoding.Unicode), ended by the first NUL character or by the
/// end of the bytes.
/// </summary>
internal static class OhcoTableText
{
	public static string FromUnicode(byte[] bytes)
	{
		if (bytes == null)
			return null;
		var text = Encoding.Unicode.GetString(bytes);
		var end = text.IndexOf('\0');
		return end < 0 ? text : text.Substring(0, end);
	}
}
