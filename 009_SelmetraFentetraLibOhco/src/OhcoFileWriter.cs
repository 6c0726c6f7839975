using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Tables;
using Selmetra.Fentetra.Lib.Ohco.Types;
using Selmetra.Fentetra.Lib.Platform.ClrTypes;

namespace Selmetra.Fentetra.Lib.Ohco;

/// <summary>
/// Writes an Ohco file that OhcoReader.FromFile reads back: a file header, then each table as its
/// header followed by its raw payload. The file header is written first as a placeholder and
/// rewritten by FinalizeAsync, so the stream must be seekable. The stream stays open.
/// </summary>
public class OhcoFileWriter
{
	public enum FinalizeMode
	{
		None = 0,
		Recording = 1
	}

	private readonly BinaryStream stream;
	private readonly long headerPosition;
	private OhcoFileHeader fileHeader = new();

	private OhcoFileWriter(BinaryStream stream)
	{
		this.stream = stream;
		headerPosition = stream.Position;
	}

	public static async Task<OhcoFileWriter> CreateAsync(BinaryStream stream)
	{
		var writer = new OhcoFileWriter(stream);
		await stream.WriteAsync(ToBytes(writer.fileHeader));
		return writer;
	}

	/// <summary>
	/// Takes over a file header read from the input; FinalizeAsync writes it with its mode and time
	/// range set.
	/// </summary>
	public void Add(OhcoFileHeader header)
	{
		fileHeader = header;
	}

	public async Task AddAsync(OhcoTableHeader header, UnmanagedBlock block)
	{
		if (block.Length != header.PayloadLength)
			throw new ArgumentException($"table {header.TableId}: payload {block.Length}B, header says {header.PayloadLength}B");
		await stream.WriteAsync(ToBytes(header));
		await stream.WriteAsync(block.Export());
	}

	/// <summary>
	/// Writes the final file header (mode, first and last data time; null or default times stay 0)
	/// and leaves the stream positioned at its end.
	/// </summary>
	public async Task FinalizeAsync(FinalizeMode mode, DateTime? min, DateTime? max)
	{
		fileHeader.Mode = (uint)mode;
		fileHeader.Begin = OhcoTimestamp.FromDateTime(min ?? default);
		fileHeader.End = OhcoTimestamp.FromDateTime(max ?? default);
		var end = stream.Position;
		stream.Seek(headerPosition, SeekOrigin.Begin);
		await stream.WriteAsync(ToBytes(fileHeader));
		stream.Seek(end, SeekOrigin.Begin);
		stream.Binary.Flush();
	}

	internal static byte[] ToBytes(object layoutObject)
	{
		var bytes = new byte[Marshal.SizeOf(layoutObject)];
		var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
		try
		{
			Marshal.StructureToPtr(layoutObject, handle.AddrOfPinnedObject(), false);
		}
		finally
		{
			handle.Free();
		}
		return bytes;
	}
}
