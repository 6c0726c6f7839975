using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using Selmetra.PQSetup.ViewModels;

namespace Selmetra.PQSetup.Views
{
    /// <summary>
    /// Message dialog with a scrollable rich text; DataContext is ViewModelRtfDialogTextBox.
    /// </summary>
    public partial class RtfDialogTextBox : Window
    {
        public RtfDialogTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A RichTextBox has no bindable text, so the view model's RtfText is loaded here: as RTF
        /// when it starts with the RTF header, else as plain text.
        /// </summary>
        private void Window_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            string text = (DataContext as ViewModelRtfDialogTextBox)?.RtfText ?? string.Empty;
            TextRange range = new TextRange(RtfBox.Document.ContentStart, RtfBox.Document.ContentEnd);
            if (text.StartsWith(@"{\rtf"))
            {
                using MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(text));
                range.Load(stream, DataFormats.Rtf);
            }
            else
            {
                range.Text = text;
            }
        }
    }
}
