/*
 * Keeps min, max and avg as three float arrays of one length, each a leaf column, and copies one
 * row between them and an X.
 */
using System.Runtime.CompilerServices;
using Selmetra.Fentetra.Lib.Ohco.Types.Groups;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Groups;

public class XColumns : ColumnGroup
{
	public float[] min;
	public float[] max;
	public float[] avg;

	public XColumns(int size)
	{
		min = new float[size];
		max = new float[size];
		avg = new float[size];
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ImportOhco(X x, int index)
	{
		// An index outside the arrays throws IndexOutOfRangeException.
		min[index] = x.min;
		max[index] = x.max;
		avg[index] = x.avg;
	}

	[MethodImpl(MethodImplOptions.AggressiveInlining)]
	public void ExportOhco(int index, ref X dst)
	{
		dst.min = min[index];
		dst.max = max[index];
		dst.avg = avg[index];
	}
}
