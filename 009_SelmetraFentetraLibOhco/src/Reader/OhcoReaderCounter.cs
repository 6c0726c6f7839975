/*
 * Tallies what a reader run has seen: one count for file headers and one count per table id.
 */
using System.Collections.Generic;
using System.Linq;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Lib.Ohco.Reader;

/// <summary>
/// What a run has read so far: file headers, and tables per id.
/// </summary>
public class OhcoReaderCounter
{
	public class TableCounter
	{
		private readonly Dictionary<OhcoTableId, long> counts = new();

		public bool HasTable(OhcoTableId id) => counts.ContainsKey(id);

		/// <summary>
		/// An id that was never added reads as 0 rather than throwing.
		/// </summary>
		public long this[OhcoTableId id] => counts.GetValueOrDefault(id);

		public long Total => counts.Values.Sum();

		internal void Add(OhcoTableId id) => counts[id] = counts.GetValueOrDefault(id) + 1;
	}

	public int FileHeaders { get; private set; }

	public TableCounter Tables { get; } = new();

	public void AddFileHeader(OhcoFileHeader header) => FileHeaders++;

	/// <summary>
	/// As with AddFileHeader, only the header's id is used; the table is not looked at.
	/// </summary>
	public void AddTable(OhcoTableHeader header, IOhcoTable table) => Tables.Add(header.TableId);
}
