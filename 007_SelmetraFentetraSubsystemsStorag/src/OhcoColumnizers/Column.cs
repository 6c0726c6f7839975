/*
 * Field-only attribute that keeps the Unit given at construction in a public field.
 */
using System;
using Selmetra.Fentetra.Lib.Ohco.Types;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers;

[AttributeUsage(AttributeTargets.Field)]
public class Column : Attribute
{
    public Unit Unit;

    public Column(Unit unit)
    {
        Unit = unit;
    }
}
