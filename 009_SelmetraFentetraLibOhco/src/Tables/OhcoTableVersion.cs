using Selmetra.Fentetra.Lib.Marshalling;

namespace Selmetra.Fentetra.Lib.Ohco.Tables;

/// <summary>
/// Base of the version tables: a UInt32 version, then whatever bytes follow it in the payload.
/// </summary>
public class OhcoTableVersion : CustomSetDefault
{
	public uint __version;
	public byte[] __extra;

	public override void Set(Marshaller marshal, int? size = null)
	{
		__version = marshal.ReadUInt32();
		__extra = marshal.ReadByteArray(marshal.Remaining);
	}
}
