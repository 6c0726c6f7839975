/*
 * Parses the command line, asks where to save the ZIP archive and opens the progress window with
 * the options and the chosen path. A parse error, an exception or a declined dialog shuts the
 * application down instead. UIThread is initialised first so that later background work can
 * marshal back to this thread.
 */
using CommandLine;
using System;
using System.Windows;

namespace Selmetra.Fentetra.ZipMe;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App : Application
{
    public void AppStartup(object sender, StartupEventArgs e)
    {
        try {
            UIThread.Init();
            // On success, WithParsed calls the private overload below with the bound options.
            Parser.Default.ParseArguments<CommandLineOptions>(e.Args)
                .WithParsed(AppStartup)
                .WithNotParsed(errs => {
                    // Parse errors are shown, then the application shuts down, as no window opens.
                    MessageBox.Show(string.Join("\n", errs), "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                    Current.Shutdown();
                });
        } catch (Exception ex) {
            MessageBox.Show("AppStartup:" + ex.Message, "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            Current.Shutdown();
        }
    }

    private void AppStartup(CommandLineOptions options)
    {
        var dlg = new Microsoft.Win32.SaveFileDialog() {
            Filter = "ZIP|*.zip",
            Title = options.Title,
            CheckPathExists = true,
            FileName = DateTime.Now.ToString("yyyy-MM-dd-HHmmss")
        };
        // ShowDialog returns a nullable bool, and null is treated the same as Cancel.
        if (dlg.ShowDialog() ?? false) {
            var window = new MainWindow(options, dlg.FileName);
            window.Show();
        } else {
            Current.Shutdown();
        }
    }
}
