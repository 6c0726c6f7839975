/*
 * Holds 51 P4XColumns blocks of four XColumns each, 612 float columns in all, and copies one row
 * by index between them and a P4H50X.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

public class H50P4XColumns : ColumnGroup
{
	public P4XColumns[] h;

	public H50P4XColumns(int size)
	{
		h = Enumerable
			.Range(0, 51)
			.Select(_ => new P4XColumns(size))
			.ToArray();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ImportOhco(
		P4H50X h50P4X,
		int index)
	{
		// The loop follows h.Length, so each of a, b, c and n on the source needs at least 51
		// entries.
		for (var ih = 0; ih < h.Length; ih++)
		{
			var ph = h[ih];
			ph.a.ImportOhco(h50P4X.a[ih], index);
			ph.b.ImportOhco(h50P4X.b[ih], index);
			ph.c.ImportOhco(h50P4X.c[ih], index);
			ph.n.ImportOhco(h50P4X.n[ih], index);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ExportOhco(int index, ref P4H50X dst)
	{
		for (var ih = 0; ih < h.Length; ih++)
		{
			var ph = h[ih];
			// dst's array elements are set in place through the ref.
			ph.a.ExportOhco(index, ref dst.a[ih]);
			ph.b.ExportOhco(index, ref dst.b[ih]);
			ph.c.ExportOhco(index, ref dst.c[ih]);
			ph.n.ExportOhco(index, ref dst.n[ih]);
		}
	}
}
