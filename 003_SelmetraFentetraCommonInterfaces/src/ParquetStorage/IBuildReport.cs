/*
 * Records a storage build: its source, integer lists of missing table decoders and Parquet coders,
 * and its start and end times.
 */
using System;
using System.Collections.Generic;

namespace Selmetra.Fentetra.CommonInterfaces.ParquetStorage;

public interface IBuildReport
{
    string Source { get; set; }

    List<int> MissingTableDecoders {get;set;}
    List<int> MissingParquetCoders {get;set;}

    DateTime BuildBeg { get; set; }
    DateTime BuildEnd { get; set; }
}
