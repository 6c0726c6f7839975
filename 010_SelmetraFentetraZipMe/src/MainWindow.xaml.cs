/*
 * Compresses the files matched by the command-line masks into a new ZIP at the chosen path. The
 * work runs on a background task started when the window loads, and progress and error updates are
 * marshalled to the UI thread through UIThread.RunAsync. The Cancel button and closing the window
 * both cancel the same CancellationTokenSource, after which the work deletes the partial archive
 * and shuts down. A failure shows its message with an OK button that exits.
 */
using Selmetra.Fentetra.Lib.Units;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace Selmetra.Fentetra.ZipMe;

/// <summary>
/// Interaction logic for MainWindow.xaml
/// </summary>
public partial class MainWindow : Window
{
    private readonly CommandLineOptions options;
    private readonly CancellationTokenSource cancel = new CancellationTokenSource();
    private Task task;
    /// <summary>
    /// The background task sets this when its work ends, and OnClosing reads it on the UI thread.
    /// </summary>
    private volatile bool taskFinished;
    private readonly string zipFilePath;
    private long totalBytes;
    private long processedBytes;

    public MainWindow(CommandLineOptions options, string zipFilePath)
    {
        this.options = options;
        this.zipFilePath = zipFilePath;

        InitializeComponent();

        Title = options.Title;
        CancelButtonLabel.Content = options.Cancel;
        ErrorOkButtonLabel.Content = options.Cancel;
    }

    private void OnLoaded(object sender, RoutedEventArgs e)
    {
        task = Task.Run(async () => await WorkAsync(cancel.Token));
    }

    private async Task WorkAsync(CancellationToken cancellationToken)
    {
        try {
            var stopwatch = Stopwatch.StartNew();
            // ZipFile.Open in Create mode fails if the file already exists, so any file the save
            // dialog agreed to overwrite is deleted first.
            File.Delete(zipFilePath);
            using (var archive = ZipFile.Open(zipFilePath, ZipArchiveMode.Create)) {
                var logFiles = FindLogFiles();
                totalBytes = logFiles.Select(e => e.Length).Sum();
                await ReportProgressAsync();
                var buf = new byte[0xffff];
                foreach (var logFile in logFiles) {
                    using var logStream = File.Open(logFile.Path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                    var filename = Path.GetFileName(logFile.Path);
                    // Entries are named by file name alone, so files with the same name in
                    // different directories get the same entry name.
                    var entry = archive.CreateEntry(filename, CompressionLevel.Optimal);
                    using (var entryStream = entry.Open()) {
                        int read;
                        // Copies in chunks of up to the buffer size and reports progress after
                        // each chunk. The final read returns 0, writes nothing and ends the loop.
                        do {
                            read = await logStream.ReadAsync(buf, 0, buf.Length, cancellationToken);
                            await entryStream.WriteAsync(buf, 0, read, cancellationToken);
                            processedBytes += read;
                            await ReportProgressAsync();
                        } while (read > 0);
                    }
                }
            }
            taskFinished = true;
            // Keeps the window open until about two seconds after the work began. If zipping took
            // 0.5 s the loop waits about 1.5 s more; if it took 3 s the limit has already passed
            // and it exits at once. Cancel ends the wait early.
            var limit = DateTime.UtcNow + TimeSpan.FromSeconds(2) - stopwatch.Elapsed;
            while (DateTime.UtcNow < limit && !cancellationToken.IsCancellationRequested) {
                Thread.Sleep(100);
            }
            Exit();
        } catch (Exception ex) {
            // On failure or cancellation the partial archive is deleted, and any error from that
            // delete is ignored.
            SwallowExceptions(() => File.Delete(zipFilePath));
            taskFinished = true;
            // Cancellation arrives here as an exception from the token-aware reads and writes.
            // Only failures that Cancel did not cause are shown to the user, who then exits with
            // the OK button.
            if (!cancellationToken.IsCancellationRequested) {
                await DisplayErrorAsync(ex.Message);
            } else {
                Exit();
            }
            return;
        }
    }

    private async Task ReportProgressAsync()
    {
        await UIThread.RunAsync(() => {
            ProgressBar.Maximum = totalBytes;
            ProgressBar.Value = processedBytes;
            var bytes = BinaryNumber.FromValue(processedBytes, null).Beautify().ToString(true, true);
            ProgressTextBlock.Text = bytes + "B";
            return Task.CompletedTask;
        });
    }

    private LogFile[] FindLogFiles()
    {
        var result = new List<LogFile>();
        var masks = options.Masks;
        foreach (var mask in masks) {
            // Each mask is split into a directory and a file-name pattern for Directory.GetFiles.
            // A directory that doesn't exist is skipped, and a mask whose directory comes back
            // null throws.
            var dir = Path.GetDirectoryName(mask) ?? throw new Exception($"Can't GetDirectoryName for {mask}");
            var filemask = Path.GetFileName(mask);
            if (Directory.Exists(dir)) {
                foreach (var path in Directory.GetFiles(dir, filemask)) {
                    var fi = new FileInfo(path);
                    var file = new LogFile(mask, path, fi.Length);
                    result.Add(file);
                }
            }
        }
        return result.ToArray();
    }

    private void SwallowExceptions(Action action)
    {
        try {
            action.Invoke();
        } catch { }
    }

    private void OnCancelClick(object sender, RoutedEventArgs e)
    {
        CancelButton.IsEnabled = false;
        cancel.Cancel();
    }

    private async Task DisplayErrorAsync(string message)
    {
        await UIThread.RunAsync(() => {
            ProgressGrid.Visibility = Visibility.Hidden;
            ErrorTextBlock.Text = message;
            ErrorGrid.Visibility = Visibility.Visible;
            return Task.CompletedTask;
        });
    }

    private void OnClosing(object sender, CancelEventArgs e)
    {
        // While work is running, closing only requests cancellation; the work's catch block then
        // calls Exit.
        if (!taskFinished) {
            cancel.Cancel();
            e.Cancel = true;
        }
    }

    private void OnErrorOkClick(object sender, RoutedEventArgs e)
    {
        Exit();
    }

    private void Exit()
    {
        // Exit can be called from the background task, so the shutdown is posted to the UI thread.
        UIThread.RunAsync(() => {
            App.Current.Shutdown();
            return Task.CompletedTask;
        });
    }
}
