namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream;

/// <summary>
/// Preset row-group limits: one for large tables, one small preset for recordings.
/// </summary>
public class ParquetRowGroupLimits
{
	public class Limits
	{
		public int MaxRows { get; set; }
		public int MaxSize { get; set; }
	}

	/// <summary>
	/// 512 MiB, used as the byte budget per row group.
	/// </summary>
	public const int BigsSizeDefault = 512 * 1024 * 1024;

	public static Limits Bigs = new()
	{
		MaxRows = 1024 * 1024, // limit row count to 1M
		MaxSize = BigsSizeDefault,
	};

	public static Limits Recordings = new()
	{
		MaxRows = 128, // limit recording row count to 128 (have a decent row count while not using too much memory)
		MaxSize = 1024 * 1024,
	};
}
