/*
 * Attribute that marks a field as a column and tags it with a Unit, which the constructor requires
 * and stores.
 */
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes
{
    [AttributeUsage(AttributeTargets.Field)]
    public class Column : Attribute
    {
        public Unit Unit;

        public Column(Unit unit)
        {
            Unit = unit;
        }
    }
}
