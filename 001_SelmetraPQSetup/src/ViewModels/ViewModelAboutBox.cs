using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using System;

namespace Selmetra.PQSetup.ViewModels
{
    /// <summary>
    /// Handles the datacontext for the window AboutBox.
    /// </summary>
    class ViewModelAboutBox : ExtendedINotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the about box bindings; both strings are filled once in the
        /// constructor and only change if a binding writes them back.
        /// </summary>
        private bool? _dialogResult;
        private string _pqsetupVersion;
        private string _copyRight;

        /// <summary>
        /// Initializes an instance of the Class 
        /// and sets all data bind variables.
        /// </summary>
        public ViewModelAboutBox()
        {
            _pqsetupVersion = AppGlobalSettings.PqsetupVersion;
            _copyRight = LocalizationProvider.GetString("TXT_Copyright")
                         + " " + DateTime.Now.Year.ToString() + " "
                         + LocalizationProvider.GetString("TXT_SelmetraCorporation");
        }

        /// <summary>
        /// Sets the value of the close window determinator.
        /// </summary>
        public bool? DialogResult
        {
            get
            {
                return _dialogResult;
            }

            set
            {
                // Setting DialogResult is what the window watches to close; true or false closes
                // it, null leaves it open.
                SetProperty(() => _dialogResult == value,
                                  () => _dialogResult = value);
            }
        }

        /// <summary>
        /// Sets the version of the PQSetup Assembly.
        /// </summary>
        public string PQSetupVersion
        {
            get
            {
                return _pqsetupVersion;
            }

            set
            {
                SetProperty(() => _pqsetupVersion == value,
                                  () => _pqsetupVersion = value);
            }
        }

        /// <summary>
        /// Sets the countries copyright text.
        /// </summary>
        public string CopyRight
        {
            get
            {
                return _copyRight;
            }

            set
            {
                SetProperty(() => _copyRight == value,
                                  () => _copyRight = value);
            }
        }
    }
}
