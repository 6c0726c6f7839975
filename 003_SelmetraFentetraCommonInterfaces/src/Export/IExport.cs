/*
 * Runs an export described by an ExportCommand, checks whether a CSV delimiter is usable, and
 * exposes a settable culture.
 */
using Selmetra.Fentetra.CommonInterfaces.Channels;
using Selmetra.Fentetra.CommonInterfaces.DataAccess;
using System.Threading.Tasks;
using System.Globalization;

namespace Selmetra.Fentetra.CommonInterfaces.Export;

public interface IExport
{
    Task Export(ExportCommand command);
    bool IsCsvDelimiterApplicable(string delimiter);
    CultureInfo Culture { get; set; }
}
