namespace Selmetra.Fentetra.PqTranslator.Messages;

/// <summary>
/// First payload byte of every output message. A Parquet message carries 4 and then the table id
/// (2 bytes), see TranslateModule.CreateOutputParquetMessageComposer.
/// </summary>
public enum MessageId : byte
{
    Progress = 1,
    Error = 2,
    Eof = 3,
    Parquet = 4,
    RawFelData = 5,
    MetaData = 6,
}
