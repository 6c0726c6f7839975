using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.Json;
using JsonSerializer = System.Text.Json.JsonSerializer;
using System.Threading.Tasks;

using Selmetra.PQSetup.Commands;
using Selmetra.PQSetup.Helpers;
using Selmetra.PQSetup.Localization;
using Selmetra.PQSetup.Models;
using Selmetra.PQSetup.Models.RestApi;

namespace Selmetra.PQSetup.ViewModels
{
    #region --- MVVM Class ------------------  ------------------   ------------------
    //**** MVVM Class

    /// <summary>
    /// This class implements the code behind ViewModelLicensesInstall
    /// </summary>
    internal class ViewModelLicensesInstall : ExtendedINotifyPropertyChanged
    {
        #region MVVM WPF Control bindings

        public RelayCommand LicensesListBox_Install_Command { get; set; }  
        #endregion


        #region constructor
        /// <summary>
        /// An empty or null licenseFileName lists what the device offers from its USB stick, and
        /// any other value installs that file as a whole.
        /// </summary>
        public ViewModelLicensesInstall(Connection connection, TabsCommonProperties properties, string[] alreadyInstalledLicenses, string licenseFileName)
        {
            _connection = connection;
            _commonProperties = properties;
            _alreadyInstalledLicenses = alreadyInstalledLicenses;

            // Null and empty arrays both show the "no license" text here, unlike the
            // installed-licenses dialog.
            if (_alreadyInstalledLicenses != null && _alreadyInstalledLicenses.Length != 0)
            {
                _installedLicensesText = LocalizationProvider.GetString("LIC_AlreadyInstalled") + "\n";
                foreach (string license in _alreadyInstalledLicenses)
                    _installedLicensesText += "\n - " + license;
            }
            else
            {
                _installedLicensesText = LocalizationProvider.GetString("VIEW5_31");     // at the moment there is no license installed.
            }

            LicensesListBox_Install_Command = new RelayCommand(licensesListBoxInstallCommand);

            //get all the licesnses available from QA
            if (string.IsNullOrEmpty(licenseFileName))
                getAvailableLicenses();
            else
            {
                // The flag is set after the read, so it is set even when reading the file failed
                // and showed an error.
                readLicenseFile(licenseFileName);
                _isRemoteLicInstall = true;
            }
        }
        #endregion

        #region --- properties connected with MVVM bindings ---

        public bool InstallButton_IsEnabled
        {

            get { return _isEnabledInstall; }

            set
            {
                SetProperty(() => _isEnabledInstall == value,

                () =>
                {
                    _isEnabledInstall = value;

                }, "InstallButton_IsEnabled");
            }
        }


        public List<LicenseDetails> LicensesList => _readLicenseDetails;
        public string ShowInstalledLicenses => _installedLicensesText;

        #endregion

        #region --- private functions ---

        /// <summary>
        /// This function will get you the list of licenses available at QA
        /// </summary>
        private async void getAvailableLicenses()
        {
            // With the connection disabled the list stays null, and the bound list shows nothing.
            if (AppGlobalSettings.DisabledConnection)
                return;

            try
            {
                //get list of licesne file available at QA
                Task<ConnectionCommandResult> taskGetLicList = _connection.SendCommand("device/licenses/install_from_usb", ENUM_HttpMethod.GET);
                await taskGetLicList;
                // The await has already finished the task, so reading Result does not block here.
                ConnectionCommandResult commandResult = taskGetLicList.Result;
                if (commandResult.Success)
                {
                    // The license list comes from the body of a GET on the same endpoint that the
                    // install later POSTs to.
                    LicenseList licenseList = JsonSerializer.Deserialize<LicenseList>(commandResult.ReturnedContent, JsonDeserializeOptions.Options);
                    updateLincenseList(licenseList);
                }
                else
                {
                    // A failed reply is expected to carry a JSON error body, and a non-JSON body
                    // falls through to the exception handler.
                    ErrorMessage errorMessage = JsonSerializer.Deserialize<ErrorMessage>(commandResult.ReturnedContent, JsonDeserializeOptions.Options);
                    Messages.Show(errorMessage, "WCAP_GetAvailableLicenses", false, commandResult.FormatedJsonReturnedContent);
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_GetAvailableLicenses");
            }
        }





        /// <summary>
        /// This function reads the license file that is selected by the user
        /// It contains also list of license available at QA, we need to search for '{' in the file to read related licenses list.
        /// </summary>
        /// <param name="licenseFileName"></param>
        private void readLicenseFileWithLicensesList(string licenseFileName)
        {

            if (AppGlobalSettings.DisabledConnection)
                return;

            try
            {
                string jsonString = File.ReadAllText(licenseFileName);

                // The file holds raw license text followed by a JSON license list, and the first
                // '{' marks where the list begins.
                int start = jsonString.IndexOf('{');
                if (start.Equals(-1))
                {
                    Messages.Show("ERR_InvalidLicenseFile", "WCAP_OpenLicenseFile");
                    return;
                }
                // Everything from the first brace onward must parse as a LicenseList, or the catch
                // reports an invalid file.
                LicenseList licenseList = JsonSerializer.Deserialize<LicenseList>(jsonString.Substring(start), JsonDeserializeOptions.Options);
                if (licenseList == null || licenseList.license_list.Count < 1)
                {
                    Messages.Show("ERR_InvalidLicenseFile", "WCAP_OpenLicenseFile");
                    return;
                }

                // Only the text before the brace is kept as the license content that gets sent.
                _licenseContent = jsonString.Substring(0, start);

                updateLincenseList(licenseList);
            }
            catch
            {
                Messages.Show("ERR_InvalidLicenseFile", "WCAP_OpenLicenseFile");
                
            }

        }



        /// <summary>
        /// This function reads the license file that is selected by the user
        /// It doesnot contain combination of license list and file, we only need to pass the content of the 
        /// file to device to install it.
        /// </summary>
        /// <param name="licenseFileName"></param>
        private void readLicenseFile(string licenseFileName)
        {
            if (AppGlobalSettings.DisabledConnection)
                return;

            try
            {
                // The whole file is kept unchanged as the body for the remote install.
                _licenseContent = File.ReadAllText(licenseFileName);

              

                // The two rows are status texts and not licenses, so their value strings are
                // empty.
                _readLicenseDetails = new List<LicenseDetails>();
                //add first text that shows the status of the selected license file
                LicenseDetails licDetails = new(LocalizationProvider.GetString("TXT_LicFileLoaded"), "", true, false);
                _readLicenseDetails.Add(licDetails);

                // This row is created unchecked.
                licDetails = new(LocalizationProvider.GetString("TXT_SendLicenceToDevice"), "", false, false);
                _readLicenseDetails.Add(licDetails);

                //enable install button
                InstallButton_IsEnabled = validateInstallButton();
                RaisePropertyChanged("LicensesList");
            }
            catch
            {
                Messages.Show("ERR_InvalidLicenseFile", "WCAP_OpenLicenseFile");

            }
        }




        private void updateLincenseList(LicenseList tmpLicenselist)
        {
            _readLicenseDetails = new List<LicenseDetails>();
            // A null license_list here throws, and that surfaces through the caller's catch.
            for (int i = 0; i < tmpLicenselist.license_list.Count; i++)
            {
                bool isEnabled = true;
                bool isChecked = false;

                //check if the license is already installed, then disable it
                if (_alreadyInstalledLicenses != null && _alreadyInstalledLicenses.Contains(tmpLicenselist.license_list[i]))
                    isEnabled = false;

                // A missing localization key yields an empty string, so the raw license name is
                // shown instead.
                string tmpString = LocalizationProvider.GetString("LIC_" + tmpLicenselist.license_list[i]);
                if (string.IsNullOrEmpty(tmpString))
                    tmpString = tmpLicenselist.license_list[i];

                LicenseDetails licDetails = new(tmpString, tmpLicenselist.license_list[i], isEnabled, isChecked);
                //register to see any selection changed 
                licDetails.PropertyChanged += LicenseDetails_PropertyChanged;
                _readLicenseDetails.Add(licDetails);
            }

            //enable install button
            InstallButton_IsEnabled = validateInstallButton();

            RaisePropertyChanged("LicensesList");
        }


        /// <summary>
        /// Only the "LicenseSelectionChanged" notification is handled, and other property changes
        /// are ignored.
        /// </summary>
        private void LicenseDetails_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("LicenseSelectionChanged") == true)
            {
                InstallButton_IsEnabled = validateInstallButton();
            }
        }




        /// <summary>
        /// This function enables the install button if any license is selected from the list otherwise it will be disable
        /// </summary>
        /// <returns></returns>
        private bool validateInstallButton()
        {
            bool isChecked = false;
            // With an empty list this returns false, so the button stays disabled.
            if (_readLicenseDetails.Count > 0)
            {
                foreach (LicenseDetails license in _readLicenseDetails)
                {
                    if (license.License_IsChecked)
                        isChecked = true;
                }
            }
            return isChecked;
        }





        /// <summary>
        /// This is async void, so exceptions are caught here and no caller can await it.
        /// </summary>
        private async void sendLicensesForInstall()
        {
            if (AppGlobalSettings.DisabledConnection)
                return;

            try
            {
                string jsonBody;
                string restApiEndpoint;
                //check if it a remote license install or selected for usb
                if (_isRemoteLicInstall)
                {
                    jsonBody = _licenseContent;
                    restApiEndpoint = "device/licenses/install";
                }
                else
                {
                    jsonBody = "";
                    restApiEndpoint = "device/licenses/install_from_usb";
                }

                // The loop keeps resending as long as the error dialog's answer asks for a retry.
                bool repeatSend = true;
                while (repeatSend)
                {
                    //send the content of the license file to Device
                    Task<ConnectionCommandResult> taskLicInstall = _connection.SendCommand(restApiEndpoint, ENUM_HttpMethod.POST, jsonBody, ENUM_ContentType.JSON);
                    await taskLicInstall;
                    ConnectionCommandResult commandResult = taskLicInstall.Result;
                    if (commandResult.Success)
                    {
                        repeatSend = false;
                        //if setup is not running on rhapsody, we need to update all data on next click on Read History
                        //refrence: Setup::onSetupLicenseinstall(...)
                        if (!_commonProperties.IsRhapsody)
                            _commonProperties.UpdateAllData = true;

                        Messages.ShowInfo(LocalizationProvider.GetString("TXT_LicInstallSuccessful"), "WCAP_LicenseInstall");
                    }
                    else
                    {
                        ErrorMessage errorMessage = JsonSerializer.Deserialize<ErrorMessage>(commandResult.ReturnedContent, JsonDeserializeOptions.Options);
                        // The returned value is the user's choice to retry or stop.
                        repeatSend = Messages.Show(errorMessage, "WCAP_SendLicenseInstall", true, commandResult.FormatedJsonReturnedContent);
                    }
                }
            }
            catch (Exception ex)
            {
                Messages.Show(ex, "WCAP_SendLicenseInstall");
            }
        }

        #endregion

        #region --- Functions MVVM ---
        /// <summary>
        /// This function will execute on install button
        /// </summary>
        /// <param name="parameter"></param>
        private void licensesListBoxInstallCommand(object parameter)
        {
            sendLicensesForInstall();
        }
        #endregion --- Functions MVVM ---

        #region --- private variables ---
        private Connection _connection;
        private bool _isEnabledInstall;
        private bool _isRemoteLicInstall;
        private List<LicenseDetails> _readLicenseDetails;
        string[] _alreadyInstalledLicenses;
        string _installedLicensesText;
        string _licenseContent;
        TabsCommonProperties _commonProperties;
        #endregion
    }
    #endregion
}
