/*
 * Bundles one export run's inputs as public fields: the data source, channels, configuration, row
 * filters, output Stream and cancellation token.
 */
using Selmetra.Fentetra.CommonInterfaces.Channels;
using Selmetra.Fentetra.CommonInterfaces.DataAccess;
using System.Threading;
using System.IO;

namespace Selmetra.Fentetra.CommonInterfaces.Export;

public class ExportCommand
{
    public IDataAccess Data;
    public IChannel[] Channels;
    public ExportConfiguration Configuration;
    public IDataRowFilter[] DataRowFilters;
    public Stream Sink;
    public CancellationToken CancellationToken;
}
