/*
 * Builds a read-only display text from the installed license names passed to the constructor. Each
 * name goes on its own line prefixed by " - ", and a null array gives a localized "no license
 * installed" message instead. ShowText returns that text, which is set only in the constructor.
 */
using System.Windows;
using System.Windows.Controls;

using Selmetra.PQSetup.Localization;

namespace Selmetra.PQSetup.ViewModels
{
    #region MVVM Class
    // **************************** MVVM Class ******************  ***************

    internal class ViewModelInstalledLicenses : Helpers.ExtendedINotifyPropertyChanged
    {
        string _text;

        #region MVVM Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public ViewModelInstalledLicenses(string[] list)
        {

            if (list != null)
            {
                // Names are appended in array order. The first pass works while _text is still
                // null, because string concatenation treats null as empty. An empty array leaves
                // _text null, so ShowText returns null.
                foreach (string license in list)
                    _text += "\n - " + license;
            }
            else
            {
                _text = LocalizationProvider.GetString("VIEW5_31");     // at the moment there is no license installed.
            }
        }
        #endregion MVVM Constructor

        #region Properties

        public string ShowText { get { return _text; } }

        #endregion


        private void closeInstalledLicensesDlgCommand(object parameter)
        {
        }



    #endregion --- MVVM Class -------------------------------------------------
    }
}
