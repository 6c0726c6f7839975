/*
 * Formats count bytes starting at offset as uppercase two-digit hex values separated by single
 * spaces: {0x0A, 0xFF} gives "0A FF". A count of 0 gives an empty string.
 */
using System.Text;

namespace Selmetra.Fentetra.PqTranslator;

public static class ByteArrayExt
{
    public static string GetHex(this byte[] array, int offset, int count)
    {
        StringBuilder sb = new StringBuilder();
        
        for (int i = 0; i < count; i++)
        {
            if (sb.Length > 0)
            {
                sb.Append(" ");
            }
            sb.Append($"{array[offset + i]:X2}");
        }

        return sb.ToString();
    }
}
