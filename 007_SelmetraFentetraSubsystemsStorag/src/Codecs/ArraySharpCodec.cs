/*
 * Abstract ParquetSharp codec that leaves both the column write and the column's schema definition
 * to subclasses.
 */
using System;
using ParquetSharp;
using RowGroupWriter = ParquetSharp.RowGroupWriter;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Codecs;

public abstract class ArraySharpCodec : IParquetSharpCodec
{
    public abstract void WriteColumn(RowGroupWriter rowGroup, Array data);

    public abstract Column CreateColumnDefinition(string name);
}
