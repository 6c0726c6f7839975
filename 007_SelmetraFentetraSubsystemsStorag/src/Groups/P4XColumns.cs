/*
 * Groups four XColumns as a, b, c and n, twelve float columns, and copies one row at index between
 * them and a P4X member by member.
 */
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

public class P4XColumns : ColumnGroup
{
	public readonly XColumns a;
	public readonly XColumns b;
	public readonly XColumns c;
	public readonly XColumns n;

	public P4XColumns(int size)
	{
		a = new XColumns(size);
		b = new XColumns(size);
		c = new XColumns(size);
		n = new XColumns(size);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ImportOhco(P4X x, int index)
	{
		a.ImportOhco(x.a, index);
		b.ImportOhco(x.b, index);
		c.ImportOhco(x.c, index);
		n.ImportOhco(x.n, index);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ExportOhco(int index, ref P4X dst)
	{
		a.ExportOhco(index, ref dst.a);
		b.ExportOhco(index, ref dst.b);
		c.ExportOhco(index, ref dst.c);
		n.ExportOhco(index, ref dst.n);
	}
}
