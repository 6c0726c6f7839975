/*
 * An export template keeps an entry per channel holding a custom name, a suppress flag and a
 * position. Create makes an entry, TryGetChannel finds one, and Save writes the template out.
 */
using System.Collections.Generic;
using System.IO;
using Selmetra.Fentetra.CommonInterfaces.Channels;

namespace Selmetra.Fentetra.CommonInterfaces.Export;

public interface IExportTemplateChannel
{
    IChannel Channel { get; }
    string CustomName { get; set; }
    bool Suppress { get; set; }
    int Position { get; set; }
}

public interface IExportTemplate
{
    IExportTemplateChannel Create(IChannel channel);
    bool TryGetChannel(IChannel channel, out IExportTemplateChannel data);
    void Save(TextWriter writer);
    IEnumerable<IExportTemplateChannel> Channels { get; }
}
