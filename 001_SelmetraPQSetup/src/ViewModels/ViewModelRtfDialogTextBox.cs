/*
 * Backs a dialog that shows RTF text under a caption, with an icon beside it. The caption is fixed
 * when the object is built, while the text and the nullable dialog result can be changed later
 * through SetProperty, which receives an equality check and an assignment.
 */
using Selmetra.PQSetup.Helpers;
using System.Drawing;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace Selmetra.PQSetup.ViewModels
{
    internal class ViewModelRtfDialogTextBox : ExtendedINotifyPropertyChanged
    {
        #region private

        bool? _dialogResult;
        string _dlgBoxTitle;
        string _rtfText;
        Icon _dlgIcon;

        #endregion

        internal ViewModelRtfDialogTextBox(string caption, string messageText, Icon dlgIcon = null)
        {
            _dlgBoxTitle = caption;
            _rtfText = messageText;
            if (dlgIcon != null)
            {
                _dlgIcon = dlgIcon;
            }
            else
            {
                // When no icon is passed, the standard Information system icon is used, so
                // _dlgIcon is never null when RtfDialogBoxIcon reads its handle.
                _dlgIcon = SystemIcons.Information;
            }
        }

        public string RtfDialogBoxTitle
        {
            get => _dlgBoxTitle;
        }
        public string RtfText 
        {
            get => _rtfText;
            set => SetProperty(() => _rtfText == value, () => _rtfText = value);
        }
        public bool? DialogResult
        {
            get => _dialogResult;
            set => SetProperty(() => _dialogResult == value, () => _dialogResult = value);
        }
        public BitmapSource RtfDialogBoxIcon 
        { 
            // Each read builds a new WPF BitmapSource from the GDI icon handle; Int32Rect.Empty
            // takes the whole icon.
            get => Imaging.CreateBitmapSourceFromHIcon(_dlgIcon.Handle, System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
    }
}
