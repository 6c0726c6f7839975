/*
 * Maps the download info table onto a packed 28-byte layout: two ushort flags, five uints for the
 * address, netmask, gateway and two periods, then two ushorts.
 */
using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoTable47 : DefaultTableSerializer, IOhcoTable
{
    public OhcoTableId Id => OhcoTableId.DownloadInfo;

    public ushort static_flag;
    public ushort dhcp_flag;
    public uint ip_address;
    public uint ip_netmask;
    public uint ip_gateway;
    public uint rec_prd;
    public uint snap_prd;
    public ushort password_required;
    public ushort reserved;
}
