using Selmetra.Fentetra.Lib.Ohco.Types;
using System.Collections.Generic;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream
{
    /// <summary>
    /// Buffers rows of one table into columns for a row group; IsFull signals when to flush, Clear
    /// starts the next group.
    /// </summary>
    public interface IColumnizer
    {
        /// <summary>
        /// Id of the table this columnizer buffers.
        /// </summary>
        int TableId { get; }

        /// <summary>
        /// Fields to be send to Parquet
        /// </summary>
        IList<ColumnizerField> Fields { get; }

        /// <summary>
        /// Data columns to be sent to Parquet, one per column (column groups flattened), in field
        /// order
        /// </summary>
        IList<ParquetField> DataFields { get; }

        /// <summary>
        /// Returns True if current Row Group is full
        /// </summary>
        bool IsFull();

        /// <summary>
        /// Estimated allocated size in bytes
        /// </summary>
        int Size { get; }

        /// <summary>
        /// Add row to the table
        /// </summary>
        void AddRow(OhcoTimestamp timestamp, object row, int estimatedRowSize);

        /// <summary>
        /// Clear internal memory and start a new Row Group
        /// </summary>
        void Clear();

        /// <summary>
        /// Current number of rows in the current Row Group
        /// </summary>
        int RowCount { get; }

        /// <summary>
        /// Estimate allocated space in bytes
        /// </summary>
        int GuessAllocatedMemory();
    }
}
