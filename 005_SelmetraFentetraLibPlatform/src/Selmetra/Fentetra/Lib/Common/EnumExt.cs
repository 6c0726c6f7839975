/*
 * Returns an enum member's Description attribute text, or null if it has none or the value matches
 * no single field.
 */
using System.ComponentModel;
using System.Reflection;

namespace Selmetra.Fentetra.Lib.Common;

public static class EnumExt
{
    public static string? GetDescription<T>(this T e) where T : struct, Enum
    {
        FieldInfo? fi = e.GetType().GetField(e.ToString());
        DescriptionAttribute? attr = fi?.GetCustomAttribute<DescriptionAttribute>();
        return attr?.Description;
    }
}
