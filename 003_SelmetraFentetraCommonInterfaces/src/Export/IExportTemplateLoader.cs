/*
 * Reads an IExportTemplate back from a TextReader, the counterpart of IExportTemplate.Save.
 */
using System.IO;

namespace Selmetra.Fentetra.CommonInterfaces.Export;

public interface IExportTemplateLoader
{
    IExportTemplate Load(TextReader reader);
}
