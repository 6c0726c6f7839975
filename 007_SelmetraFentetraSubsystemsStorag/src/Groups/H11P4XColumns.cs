/*
 * Holds 12 P4XColumns blocks of four XColumns each, 144 float columns in all, and copies one row
 * by index between them and a P4H11X.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

public class H11P4XColumns : ColumnGroup
{
	public P4XColumns[] h;

	public H11P4XColumns(int size)
	{
		h = Enumerable
			.Range(0, 12)
			.Select(_ => new P4XColumns(size))
			.ToArray();
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ImportOhco(
		P4H11X h11P4X,
		int index)
	{
		// Each of a, b, c and n on the source needs at least h.Length (12) entries, matched by
		// position.
		for (var ih = 0; ih < h.Length; ih++)
		{
			var ph = h[ih];
			ph.a.ImportOhco(h11P4X.a[ih], index);
			ph.b.ImportOhco(h11P4X.b[ih], index);
			ph.c.ImportOhco(h11P4X.c[ih], index);
			ph.n.ImportOhco(h11P4X.n[ih], index);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ExportOhco(int index, ref P4H11X dst)
	{
		for (var ih = 0; ih < h.Length; ih++)
		{
			var ph = h[ih];
			// The ref lets each XColumns write straight into dst's array element.
			ph.a.ExportOhco(index, ref dst.a[ih]);
			ph.b.ExportOhco(index, ref dst.b[ih]);
			ph.c.ExportOhco(index, ref dst.c[ih]);
			ph.n.ExportOhco(index, ref dst.n[ih]);
		}
	}
}
