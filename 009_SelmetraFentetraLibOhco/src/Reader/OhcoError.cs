using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Reader.Errors;
using Selmetra.Fentetra.Lib.Ohco.Tables;

namespace Selmetra.Fentetra.Lib.Ohco.Reader;

/// <summary>
/// One fault met by OhcoReader. Header is null for a corrupted header; Block is the raw payload
/// when it was read, else empty. Header and Block are the reader's own and change with its next
/// read.
/// </summary>
public class OhcoError
{
	public OhcoError(OhcoErrorCode code, long position, OhcoTableHeader header, UnmanagedBlock block,
		string description = null)
	{
		Code = code;
		Position = position;
		Header = header;
		Block = block;
		Description = description ?? (header == null
			? $"{code} at position {position}"
			: $"{code}, table {(ushort)header.TableId}, payload length {header.PayloadLength} at position {position}");
	}

	public OhcoErrorCode Code { get; }
	public long Position { get; }
	public OhcoTableHeader Header { get; }
	public UnmanagedBlock Block { get; }
	public string Description { get; }

	public override string ToString() => Description;
}
