using System.Runtime.InteropServices;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Base of fixed tables that are filled by layout. It has no fields, so a derived class's layout
/// starts with its own first field; it must stay Sequential, because a Sequential class cannot
/// derive from an auto-layout one.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
public abstract class DefaultTableSerializer
{
	public int GetSize() => Marshal.SizeOf(this);
}
