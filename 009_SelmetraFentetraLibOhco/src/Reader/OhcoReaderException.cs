using System;

namespace Selmetra.Fentetra.Lib.Ohco.Reader;

/// <summary>
/// A run of OhcoReader failed: Type tells how, OhcoError holds the Ohco fault when there is one,
/// Progress how far the run got.
/// </summary>
public class OhcoReaderException : Exception
{
	public enum EType
	{
		OhcoError,
		CallbackError,
		TimeoutError,
		UnknownError
	}

	public class CProgress
	{
		/// <summary>
		/// Stream position of the last table header read.
		/// </summary>
		public long Position { get; set; }
		public OhcoReaderCounter Counter { get; set; }
	}

	public OhcoReaderException(string message) : base(message)
	{
	}

	public OhcoReaderException(string message, Exception innerException) : base(message, innerException)
	{
	}

	public EType Type { get; set; }
	public OhcoError OhcoError { get; set; }
	public CProgress Progress { get; set; }
}
