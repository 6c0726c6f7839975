/*
 * Runs delegates on the thread that called Init, switching there with a JoinableTaskFactory. Init
 * must run before any RunAsync call, as App does at startup.
 */
using Microsoft.VisualStudio.Threading;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Selmetra.Fentetra.ZipMe;

internal class UIThread
{
    static JoinableTaskContext ThreadContext;
    static JoinableTaskFactory JTF;

    public static void Init()
    {
        ThreadContext = new JoinableTaskContext();
        JTF = new JoinableTaskFactory(ThreadContext);
    }

    public static async Task RunAsync(Func<Task> action)
    {
        await JTF.SwitchToMainThreadAsync(CancellationToken.None);
        await action.Invoke();
    }
}
