/*
 * Holds 11 XColumns blocks (33 float columns) and copies row index between them and an X array of
 * at least 11 items, with position ih going to block ih.
 */
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

public class H11XColumns : ColumnGroup
{
	public XColumns[] h;

	public H11XColumns(int size)
	{
		h = new XColumns[11];
		for (var ih = 0; ih < h.Length; ih++)
		{
			h[ih] = new XColumns(size);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ImportOhco(int index, X[] x)
	{
		for (var ih = 0; ih < h.Length; ih++)
		{
			h[ih].ImportOhco(x[ih], index);
		}
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ExportOhco(int index, ref X[] x)
	{
		for (var ih = 0; ih < h.Length; ih++)
		{
			// Through the ref, x's elements are written in place.
			h[ih].ExportOhco(index, ref x[ih]);
		}
	}
}
