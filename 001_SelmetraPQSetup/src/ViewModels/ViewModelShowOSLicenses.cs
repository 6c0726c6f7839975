/*
 * Holds the text shown in the open-source licenses dialog, along with the command for its close
 * button. The command's handler has an empty body and changes no state.
 */
using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;

namespace Selmetra.PQSetup.ViewModels
{
    internal class ViewModelShowOSLicenses : ExtendedINotifyPropertyChanged
    {
        string _text;
        public RelayCommand CloseOpenSourceDlg_Command { get; set; }

        public ViewModelShowOSLicenses(string text) 
        {
            CloseOpenSourceDlg_Command = new RelayCommand(closeOpenSourceDlgCommand);
            _text = text;
        }
        public string ShowText
        {
            get => _text;
        }

        private void closeOpenSourceDlgCommand(object parameter)
        {
        }


    }
}
