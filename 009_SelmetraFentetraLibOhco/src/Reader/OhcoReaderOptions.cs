namespace Selmetra.Fentetra.Lib.Ohco.Reader;

public class OhcoReaderOptions
{
	/// <summary>
	/// The stream starts with an OhcoFileHeader (files do; the instrument's stream does not).
	/// </summary>
	public bool HasFileHeader { get; set; }

	/// <summary>
	/// The reader owns the stream and closes it on Dispose.
	/// </summary>
	public bool AdoptProvider { get; set; }

	/// <summary>
	/// Stop once this many bytes past the file header have been read; null reads to the end.
	/// </summary>
	public long? MaxSize { get; set; }
}
