/*
 * Attribute for a class or struct that records a table's numeric id, name and version, all set
 * together by its only constructor.
 */
using Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.Attributes;
using System;

namespace Selmetra.Fentetra.Subsystems.Storage.Parquet.ParquetStream.OhcoColumnizers
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class Table : Attribute
    {
        public int Id;
        public string Name;
        public int Version;

        public Table(int id, string name, int version)
        {
            this.Id = id;
            this.Name = name;
            this.Version = version;
        }
    }
}
