using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Fixed UTF-16 (Encoding.Unicode) character arrays ended by a NUL: the id holds a UUID like
/// the session uuid of the energy settings.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable92 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.TemplateSettings;

    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 74)]
    public byte[] template_id;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] template_name;
    [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
    public byte[] template_standard;
}
