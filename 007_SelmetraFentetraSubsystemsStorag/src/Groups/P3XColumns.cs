/*
 * Groups three XColumns as a, b and c, nine float columns, and copies one row at index between
 * them and a P3X member by member.
 */
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

public class P3XColumns : ColumnGroup
{
	public readonly XColumns a;
	public readonly XColumns b;
	public readonly XColumns c;

	public P3XColumns(int size)
	{
		a = new XColumns(size);
		b = new XColumns(size);
		c = new XColumns(size);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ImportOhco(P3X x, int index)
	{
		a.ImportOhco(x.a, index);
		b.ImportOhco(x.b, index);
		c.ImportOhco(x.c, index);
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ExportOhco(int index, ref P3X x)
	{
		// Through the ref, the export fills x's a, b and c in place.
		a.ExportOhco(index, ref x.a);
		b.ExportOhco(index, ref x.b);
		c.ExportOhco(index, ref x.c);
	}
}
