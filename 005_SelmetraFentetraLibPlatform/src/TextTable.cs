/*
 * Stores rows of normalized cell strings. Transpose and ToString both first pad short rows with
 * empty cells up to the widest row. ToString also pads cells in place, so rendering changes the
 * stored rows.
 */
using Selmetra.Fentetra.Lib.Platform.ClrTypes;

namespace Selmetra.Fentetra.Lib.Platform;

/// <summary>
/// Collect text fragments in cells organized into rows and columns.
/// <para>The resulting text is optimized to line up the columns of the table.</para>
/// </summary>
/// <remarks>Cells within the same row are separated by " | ".</remarks>
public class TextTable
{
    private readonly List<List<string>> rows;

    public int Count => rows.Count();

    public static TextTable WithHeader(params string[] columns)
    {
        var t = new TextTable();
        t.AddRow(columns);
        return t;
    }

    private static string NormalizeCell(string? cell) =>
        cell.EmptyIfNullOrWhiteSpace();

    public TextTable()
    {
        rows = new List<List<string>>();
    }

    /// <summary>
    /// Each row of the result is one column of this table, read after padding, so a table of 2 rows
    /// and 3 columns becomes 3 rows of 2 cells.
    /// </summary>
    public TextTable Transpose()
    {
        List<string> GetColumn(List<List<string>> aRows, int aCol)
        {
            var aColumn = new List<string>(aRows.Count);
            foreach (var row in rows)
	            aColumn.Add(row[aCol]);
            return aColumn;
        }

        if (rows.Count == 0) return new TextTable();

        int cols = NormalizeNumberOfColumns(rows);
        var tRows = new List<List<string>>();
        for (int icol = 0; icol < cols; icol++)
	        tRows.Add(GetColumn(rows, icol));
        return new TextTable(tRows);
    }

    private TextTable(List<List<string>> rows)
    {
        this.rows = rows;
    }

    public void AddRow(params string[] columns)
    {
        rows.Add(columns
            .Select(NormalizeCell)
            .ToList());
    }

    private static int NormalizeNumberOfColumns(List<List<string>> rows)
    {
        var maxColumns = rows.Select(r => r.Count).Max();
        foreach (var cols in rows)
        {
            while (cols.Count < maxColumns)
            {
                cols.Add(string.Empty);
            }
        }

        return maxColumns;
    }

    /// <summary>
    /// Example: rows [a, bbb] and [cc] render as "a  | bbb" and "cc |    ". The missing cell
    /// becomes empty and is padded to width 3.
    /// </summary>
    public override string ToString()
    {
        if (rows.Count == 0) return string.Empty;

        int numColumns = NormalizeNumberOfColumns(rows);
        for (int icol = 0; icol < numColumns; icol++)
        {
            var maxCheckWidth = rows.Select(a => a[icol].Length).Max();
            foreach (var r in rows)
            {
                var cell = r[icol];
                if (cell.Length < maxCheckWidth)
                    r[icol] = cell.PadRight(maxCheckWidth);
            }
        }
        return string.Join("\n", rows.Select(a => string.Join(" | ", a)));
    }
}
