/*
 * Holds export settings. Format is fixed at Csv, the only ExportFormat member. Digit count,
 * separator, NaN and infinity replacements, time zone and template are settable and start as null.
 */
using System;

namespace Selmetra.Fentetra.CommonInterfaces.Export;

public enum ExportFormat
{
    Csv = 1
}

public class ExportConfiguration
{
    public ExportFormat Format { get; } = ExportFormat.Csv;

    public int? FloatDigits { get; set; }
    public string CsvSeparator { get; set; }
    public string NanReplacement { get; set; }
    public string PositiveInfinityReplacement { get; set; }
    public string NegativeInfinityReplacement { get; set; }

    public TimeZoneInfo Timezone { get; set; }
    public IExportTemplate Template { get; set; }
}
