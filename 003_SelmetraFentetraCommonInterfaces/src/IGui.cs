/*
 * Lists the kinds of recently used values and defines the GUI entry point, which runs with an
 * IBaseApp.
 */
namespace Selmetra.Fentetra.CommonInterfaces;

public enum RecentlyType
{
    OpenedStorages,
    ExportTemplates,
    DownloadTargets,
    DownloadIps,
    ExportTargetDir,
    ImportSourceDir,
    ImportTargetDir
}

public interface IGui
{
    void Run(IBaseApp baseApp);
}
