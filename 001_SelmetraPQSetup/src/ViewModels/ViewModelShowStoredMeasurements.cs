/*
 * Backs an OK/Cancel dialog that shows a header, message text and footer with the Exclamation
 * system icon. OK and Cancel both write to one flag, and MsgBoxResult returns it. If both buttons
 * are pressed, the last one wins.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using System.Drawing;

namespace Selmetra.PQSetup.ViewModels
{
    internal class ViewModelShowStoredMeasurements : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// Starts as false, so if neither button is pressed, MsgBoxResult returns the same value as
        /// Cancel.
        /// </summary>
        bool _msgBoxResult;
        string _messageHeader;
        string _messageText;
        string _messageFooter;
        Icon _msgBoxIcon;

        public RelayCommand OK_Command { get; set; }
        public RelayCommand Cancel_Command { get; set; }

        internal ViewModelShowStoredMeasurements(string header, string messageText, string footer)
        {
            _msgBoxIcon = SystemIcons.Exclamation;
            _messageHeader = header;
            _messageText = messageText;
            _messageFooter = footer;
            OK_Command = new RelayCommand(OkButtonCommand);
            Cancel_Command = new RelayCommand(CancelButtonComand);
        }

        public string Header
        { 
            get => _messageHeader;
        }

        public string ShowText
        {
            get => _messageText;
        }

        public string Footer
        {
            get => _messageFooter;
        }
        /// <summary>
        /// This stays a System.Drawing.Icon; unlike the RTF dialog view model, it is not turned
        /// into a BitmapSource here.
        /// </summary>
        public Icon IconImg 
        { 
            get => _msgBoxIcon; 
        }

        internal bool MsgBoxResult()
        {
            return _msgBoxResult;
        }

        private void CancelButtonComand(object obj)
        {
            _msgBoxResult = false;
        }

        private void OkButtonCommand(object obj)
        {
            _msgBoxResult = true;
        }
    }
}
