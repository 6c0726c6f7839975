/*
 * Holds 51 P3XColumns blocks of three XColumns each, 459 float columns in all, and copies one row
 * by index between them and a P3H50X.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

public class H50P3XColumns : ColumnGroup
{
	public P3XColumns[] h;

	public H50P3XColumns(int size)
	{
		h = Enumerable
			.Range(0, 51)
			.Select(_ => new P3XColumns(size))
			.ToArray();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ImportOhco(
		P3H50X h50P3X,
		int index)
	{
		// The source's a, b and c arrays need at least 51 entries; entry ih fills block ih.
		for (var ih = 0; ih < h.Length; ih++)
		{
			var ph = h[ih];
			ph.a.ImportOhco(h50P3X.a[ih], index);
			ph.b.ImportOhco(h50P3X.b[ih], index);
			ph.c.ImportOhco(h50P3X.c[ih], index);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ExportOhco(int index, ref P3H50X dst)
	{
		for (var ih = 0; ih < h.Length; ih++)
		{
			var ph = h[ih];
			ph.a.ExportOhco(index, ref dst.a[ih]);
			ph.b.ExportOhco(index, ref dst.b[ih]);
			ph.c.ExportOhco(index, ref dst.c[ih]);
		}
	}
}
