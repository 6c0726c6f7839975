using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Selmetra.Fentetra.Lib.Marshalling;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// The 32-byte header at the start of an Ohco file: a signature, a format version, how the file
/// was finalized and the time range of its data. OhcoFileWriter writes it; OhcoReader reads it
/// when Options.HasFileHeader is set.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class OhcoFileHeader
{
	public const uint FelSignature = 0x004C4546; // "FEL\0"
	public const uint CurrentVersion = 1;

	public static readonly int SizeOf = Marshal.SizeOf<OhcoFileHeader>();

	public uint				Signature = FelSignature;
	public uint				Version = CurrentVersion;
	public uint				Mode;
	public uint				Reserved;
	public OhcoTimestamp	Begin;
	public OhcoTimestamp	End;

	/// <summary>
	/// Null when the stream has no data left.
	/// </summary>
	public static OhcoFileHeader Read(StreamMarshaller marshaller, CancellationToken cancellationToken)
	{
		cancellationToken.ThrowIfCancellationRequested();
		var header = new OhcoFileHeader();
		try
		{
			marshaller.Read(header, SizeOf);
		}
		catch (StreamMarshallerNoDataException)
		{
			return null;
		}
		return header;
	}

	public static async Task<OhcoFileHeader> ReadAsync(StreamMarshaller marshaller, CancellationToken cancellationToken)
	{
		var header = new OhcoFileHeader();
		try
		{
			await marshaller.ReadAsync(header, cancellationToken, SizeOf);
		}
		catch (StreamMarshallerNoDataException)
		{
			return null;
		}
		return header;
	}
}
